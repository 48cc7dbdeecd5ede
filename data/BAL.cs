/*
 * Carries form values between the pages and DAL as one bag of properties; each DAL method reads
 * only its own subset. For example, updateProfile reads the profile fields and Pid, while
 * fillTenderDetails reads the tender fields.
 */
using System;

public class BAL
{
    public string Eid { get; set; }
    public int Bid { get; set; }
    public int Tid { get; set; }
    public string TStatus { get; set; }
    public int Pid { get; set; }
    public string Compnm { get; set; }
    public string Fname { get; set; }
    public string Lname { get; set; }
    public string gen { get; set; }
    public string add { get; set; }
    /// <summary>
    /// sid and cid feed the stateid and cityid columns for both profiles and tenders.
    /// </summary>
    public int sid { get; set; }
    public int cid { get; set; }
    public string mobno { get; set; }
    public string UserImage { get; set; }
    public string HQ { get; set; }
    public string HA { get; set; }
    public string Tcode { get; set; }
    public string Ttitle { get; set; }
    public DateTime UD { get; set; }
    public string TImage { get; set; }
    public string TDesc { get; set; }
    public decimal MCost { get; set; }
    public int catid { get; set; }
    public int scatid { get; set; }
    public DateTime SD { get; set; }
    public DateTime ED { get; set; }
}
