/*
 * Runs the queries and updates over one Npgsql connection held per instance, binding values as
 * positional parameters p0, p1 and so on. Reads go through select into a DataTable, and writes go
 * through execute, which returns the affected row count. Tender listings share one joined query,
 * and passwords are hashed and compared inside the database with crypt.
 */
using System;
using System.Data;
using System.Configuration;
using Npgsql;

public class DAL
{
    /// <summary>
    /// execute opens and closes this connection around each statement. For select, the data adapter
    /// opens the closed connection for Fill and closes it afterwards.
    /// </summary>
    NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["tender"].ConnectionString);

    /// <summary>
    /// The left joins keep a tender whose lookup rows are missing, giving nulls in those name
    /// columns. The trailing space lets callers append a where or order by clause directly.
    /// </summary>
    const string tenders = "select t.*, p.companyname, c.categoryname, s.subcategoryname, st.statename, ci.cityname from tenderdetails t " +
        "left join companyprofile p on p.profileid = t.profileid left join category c on c.categoryid = t.categoryid " +
        "left join subcategory s on s.subcategoryid = t.subcategoryid left join state st on st.stateid = t.stateid " +
        "left join city ci on ci.cityid = t.cityid ";

    private NpgsqlCommand command(string sql, object[] values)
    {
        NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
        for (int i = 0; i < values.Length; i++)
        {
            cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
        }
        return cmd;
    }
    private DataTable select(string sql, params object[] values)
    {
        DataTable dt = new DataTable();
        new NpgsqlDataAdapter(command(sql, values)).Fill(dt);
        return dt;
    }
    /// <summary>
    /// Returns 0 when the where clause matches no row. The finally block closes the connection even
    /// when the statement throws.
    /// </summary>
    private int execute(string sql, params object[] values)
    {
        con.Open();
        try
        {
            return command(sql, values).ExecuteNonQuery();
        }
        finally
        {
            con.Close();
        }
    }

    public DataTable selectstate()
    {
        return select("select * from state order by statename");
    }
    public DataTable selectcity(int stateid)
    {
        return select("select * from city where stateid = @p0 order by cityname", stateid);
    }
    public DataTable selectcat()
    {
        return select("select * from category order by categoryname");
    }
    public DataTable selectSubcat(int categoryid)
    {
        return select("select * from subcategory where categoryid = @p0 order by subcategoryname", categoryid);
    }
    public DataTable selectcomp()
    {
        return select("select profileid, companyname from companyprofile order by companyname");
    }
    public DataTable selectUser()
    {
        return selectcomp();
    }
    public DataTable selectuserprofile(BAL b)
    {
        return select("select p.*, s.statename, c.cityname from companyprofile p left join state s on s.stateid = p.stateid " +
            "left join city c on c.cityid = p.cityid where p.emailid = @p0", b.Eid);
    }
    public int updateProfile(BAL b)
    {
        return execute("update companyprofile set companyname = @p0, firstname = @p1, lastname = @p2, gender = @p3, address = @p4, stateid = @p5, " +
            "cityid = @p6, mobileno = @p7, userimage = @p8, headquarter = @p9, headaddress = @p10 where profileid = @p11",
            b.Compnm, b.Fname, b.Lname, b.gen, b.add, b.sid, b.cid, b.mobno, b.UserImage, b.HQ, b.HA, b.Pid);
    }
    public DataTable UPassword(string emailid)
    {
        return select("select password from companyprofile where emailid = @p0", emailid);
    }
    /// <summary>
    /// crypt salted with the stored hash re-hashes the password with that hash's salt and
    /// algorithm, so the result equals the stored value only for the right password. A select
    /// without a from clause yields one row, which Rows[0][0] reads.
    /// </summary>
    public string Hash(string password, string stored)
    {
        return select("select crypt(@p0, @p1)", password, stored).Rows[0][0].ToString();
    }
    public int Changepassword(string oldpwd, string newpwd, string emailid)
    {
        // Only a row with this email, whose stored hash matches the old password re-hashed with
        // it, is updated, so a wrong old password or an unknown email returns 0. The new password
        // gets a fresh blowfish salt.
        return execute("update companyprofile set password = crypt(@p1, gen_salt('bf')) where password = crypt(@p0, password) and emailid = @p2", oldpwd, newpwd, emailid);
    }
    public int fillTenderDetails(BAL b)
    {
        // The fourteen values bind p0 to p13 in the listed column order, so adding a column means
        // keeping both lists aligned.
        return execute("insert into tenderdetails (tendercode, tendertitle, uploaddate, tenderimage, tenderdescription, minimumcost, profileid, " +
            "categoryid, subcategoryid, stateid, cityid, startdate, enddate, tenderstatus) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
            b.Tcode, b.Ttitle, b.UD, b.TImage, b.TDesc, b.MCost, b.Pid, b.catid, b.scatid, b.sid, b.cid, b.SD, b.ED, b.TStatus);
    }
    public int updatetender(BAL b)
    {
        // Leaves tenderstatus untouched; p13 is the tender id in the where clause.
        return execute("update tenderdetails set tendercode = @p0, tendertitle = @p1, uploaddate = @p2, tenderimage = @p3, tenderdescription = @p4, " +
            "minimumcost = @p5, profileid = @p6, categoryid = @p7, subcategoryid = @p8, stateid = @p9, cityid = @p10, startdate = @p11, enddate = @p12 where tenderid = @p13",
            b.Tcode, b.Ttitle, b.UD, b.TImage, b.TDesc, b.MCost, b.Pid, b.catid, b.scatid, b.sid, b.cid, b.SD, b.ED, b.Tid);
    }
    public int deletetender(BAL b)
    {
        return execute("delete from tenderdetails where tenderid = @p0", b.Tid);
    }
    public DataTable selectTenderdetailAll(BAL b)
    {
        return select(tenders + "where p.emailid = @p0 order by t.tenderid desc", b.Eid);
    }
    public DataTable SelectTenderById(BAL b)
    {
        return selectTenderdetailAll(b);
    }
    public DataTable selectTenderdetail()
    {
        return select(tenders + "order by t.tenderid");
    }
    public DataTable SearchTender(string title)
    {
        // This is a case-insensitive substring match: a title of "O" matches any tender whose
        // title contains o or O.
        return select(tenders + "where t.tendertitle ilike '%' || @p0 || '%' order by t.tenderid", title);
    }
    public DataTable DatewiseTenders(DateTime date)
    {
        return select(tenders + "where t.uploaddate = @p0 order by t.tenderid", date);
    }
    public DataTable TendersByBidding(int tenderid)
    {
        return select("select * from biddetails where tenderid = @p0 order by bidid", tenderid);
    }
    public DataTable GetBidDetails(int bidid)
    {
        return select("select * from biddetails where bidid = @p0", bidid);
    }
    /// <summary>
    /// Marks one bid Selected; Fstatus below undoes this by restoring the column's default.
    /// </summary>
    public int Tstatus(BAL b)
    {
        return execute("update biddetails set status = 'Selected' where bidid = @p0", b.Bid);
    }
    public int Fstatus(BAL b)
    {
        return execute("update biddetails set status = default where bidid = @p0", b.Bid);
    }
    public int ChangeMailStatus(int bidid)
    {
        return execute("update biddetails set isdone = true where bidid = @p0", bidid);
    }
    public int updateBidStatus(BAL b)
    {
        return execute("update tenderdetails set tenderstatus = @p0 where tenderid = @p1", b.TStatus, b.Tid);
    }
}
