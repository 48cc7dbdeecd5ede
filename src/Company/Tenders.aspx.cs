/*
 * Shows all tenders one at a time with first, previous, next and last links. FillProcess loads
 * every tender, pages it with a PagedDataSource of size one, and binds the page given by index.
 * Both index and the last page index LP live in view state, so they survive postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Company_Tenders : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();

    /// <summary>
    /// Zero until first set, so the first load shows Page:1.
    /// </summary>
    public int index
    {
        get
        {
            if (ViewState["index"] == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(ViewState["index"].ToString());
            }
        }
        set
        {
            ViewState["index"] = value;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack || Session["UserAuthentication"] == null)
        {
            if (Session["UserAuthentication"] == null)
            {
                Session.Abandon();
                Response.Redirect("~/Home.aspx");
                Response.Cache.SetExpires(DateTime.Now.AddMinutes(-1));
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
            }
            FillProcess();
        }
    }
    private void FillProcess()
    {
        DataTable dttender = d.selectTenderdetail();

        // With no tenders nothing is bound and LP is never stored; Convert.ToInt16 then reads the
        // missing value as 0, so Next reports the last record and Last goes to index 0.
        if (dttender.Rows.Count > 0)
        {
            PagedDataSource pg = new PagedDataSource();
            pg.DataSource = dttender.DefaultView;
            pg.AllowPaging = true;
            pg.PageSize = 1;
            pg.CurrentPageIndex = index;
            // LP is the last valid index: with 5 tenders PageCount is 5 and LP is 4, and index 2
            // shows Page:3.
            this.ViewState["LP"] = pg.PageCount - 1;
            lblmsg.Text = "Page:" + (pg.CurrentPageIndex + 1).ToString();
            TenderDetails.DataSource = pg;
            TenderDetails.DataBind();
        }
    }
    protected void lbtnPrevious_Click(object sender, EventArgs e)
    {
        // At the first page only the message changes; index stays 0 and nothing is rebound.
        if (index == 0)
        {
            lblmsg.Text = "This is First Record";
            return;
        }
        else
        {
            index--;
            FillProcess();
        }
    }
    protected void lbtnFirst_Click(object sender, EventArgs e)
    {
        index = 0;
        FillProcess();
    }
    protected void lbtnNext_Click(object sender, EventArgs e)
    {
        if (index == Convert.ToInt16(this.ViewState["LP"]))
        {
            lblmsg.Text = "This is Last record";
            return;
        }
        index++;
        FillProcess();
    }
    protected void lbtnLast_Click(object sender, EventArgs e)
    {
        index = Convert.ToInt16(this.ViewState["LP"]);
        FillProcess();
    }
}
