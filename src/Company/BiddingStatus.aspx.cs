/*
 * Lets a signed-in company step through its tenders one at a time, open the bids on the shown
 * tender, switch each bid's status and email the selected bidder. The tender list comes from
 * d.SelectTenderById for the session id. It is paged in the TenderDetails DataList by a
 * PagedDataSource of one row per page, driven by the index property and the last-page number kept
 * in ViewState["LP"]. Choosing a tender stores its key in ViewState["TID"], which fillgrid reads
 * to rebind the bid grid after each action. grvBidder_DataBound1 then sets each row's buttons,
 * colors and command names from the bid's stored status.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Net.Mail;
using System.Drawing;
using System.Data.SqlClient;

public partial class Company_BiddingStatus : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    /// <summary>
    /// Zero-based page of the tender list, kept in ViewState so it survives postbacks; it reads as
    /// 0 until it is first set.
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
                return (Convert.ToInt32(ViewState["index"].ToString()));
            }
        }
        set
        {
            ViewState["index"] = value;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on the first request and on any postback whose session has no UserAuthentication
        // value, so a postback after the session expires is sent home.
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
            if (Session["UserAuthentication"] != null)
            {
                // Binds only on the first load; later postbacks keep the list from view state and
                // rebind through the paging handlers.
                FillProcess();
            }
            else
            {
                Response.Redirect("~/Home.aspx");
            }

        }
    }

    public void fillgrid()
    {
        // Nothing is bound until a tender has been chosen in TenderDetails_ItemCommand.
        if (ViewState["TID"] != null)
        {
            grvBidder.DataSource = d.TendersByBidding(Convert.ToInt16(ViewState["TID"].ToString()));
            grvBidder.DataBind();
        }
    }
    
    private void FillProcess()
    {
        b.Eid = Session["UserAuthentication"].ToString();
        DataTable dt = d.SelectTenderById(b);
        if (dt.Rows.Count > 0)
        {
            PagedDataSource pgds = new PagedDataSource();
            pgds.DataSource = dt.DefaultView;
            pgds.AllowPaging = true;
            // One tender per page, so PageCount equals the row count and the page index picks the
            // row; with 3 tenders, LP is 2.
            pgds.PageSize = 1;
            pgds.CurrentPageIndex = index;
            // Saved for the Next and Last handlers, which compare index against it or set index to
            // it.
            ViewState["LP"] = pgds.PageCount - 1;
            lblmsg.Text = "Page:" + (pgds.CurrentPageIndex + 1).ToString();

            TenderDetails.DataSource = pgds;
            TenderDetails.DataBind();
        }
    }
    protected void lbtnPrevious_Click(object sender, EventArgs e)
    {
        // On the first page only a message is shown, and the list is not rebound.
        if (index == 0)
        {
            lblmsg.Text = "This is First Record";
            return;
        }
        index -= 1;
        FillProcess();
        // The bid grid belonged to the tender shown before, so it stays hidden until another
        // tender is chosen.
        grvBidder.Visible = false;
    }
    protected void lbtnNext_Click(object sender, EventArgs e)
    {
        if (index == Convert.ToInt16(ViewState["LP"]))
        {
            lblmsg.Text = "This is Last record";
            return;
        }
        index += 1;
        FillProcess();
        grvBidder.Visible = false;
    }
    protected void lbtnLast_Click(object sender, EventArgs e)
    {
        index = Convert.ToInt16(ViewState["LP"]);
        FillProcess();
        grvBidder.Visible = false;
    }
    protected void lbtnFirst_Click(object sender, EventArgs e)
    {
        index = 0;
        FillProcess();
        grvBidder.Visible = false;
    }

    protected void TenderDetails_ItemCommand(object source, DataListCommandEventArgs e)
    {
        if (e.CommandName == "asn")
        {
            // DataKeys holds the key of the tender row whose button raised the "asn" command.
            int i = Convert.ToInt16(TenderDetails.DataKeys[e.Item.ItemIndex].ToString());
            ViewState["TID"] = i;
            fillgrid();
            grvBidder.Visible = true;
        }
    }
    protected void grvBidder_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // "ast" and "as" come from the same status link. grvBidder_DataBound1 sets "ast" on a
        // Selected bid not yet mailed and "as" on other bids, so the first calls d.Fstatus and the
        // second calls d.Tstatus.
        if (e.CommandName == "ast")
        {
            b.Bid = Convert.ToInt16(e.CommandArgument);
            d.Fstatus(b);
            fillgrid();
        }
        if (e.CommandName == "as")
        {
            b.Bid = Convert.ToInt16(e.CommandArgument);
            d.Tstatus(b);
            fillgrid();
        }
        if (e.CommandName == "sm")
        {

            // The mail command argument holds two comma-separated numbers, the bid id first and
            // the tender id second, as used below.
            string arg = e.CommandArgument.ToString();
            string[] sdata = arg.Split(',');
            DataTable dt = d.GetBidDetails(Convert.ToInt16(sdata[0]));
            if (dt.Rows.Count > 0)
            {
                System.Net.Mail.MailMessage ms;
                System.Net.Mail.SmtpClient smtp;

                ms = new System.Net.Mail.MailMessage();
                ms.From = new System.Net.Mail.MailAddress("tenders@mail.example");
                ms.To.Add(dt.Rows[0]["EmailId"].ToString());

                ms.Subject = "Bidding Details";
                ms.Body = "Hi, <br/>Congratulations , You win tender..";

                ms.IsBodyHtml = true;

                // SmtpClient is built with no host, so the server comes from the application's
                // mail settings; if Send throws, the status updates after it do not run.
                smtp = new System.Net.Mail.SmtpClient();
                smtp.Send(ms);
                // After mailing, the bid is marked as mailed and the tender's status is set to
                // "Bidding Done"; the rebind then shows "Mail Sent" on that row.
                d.ChangeMailStatus(Convert.ToInt16(sdata[0]));
                b.TStatus = "Bidding Done";
                b.Tid = Convert.ToInt16(sdata[1]);
                d.updateBidStatus(b);
                fillgrid();
            }
        }
    }
    protected void grvBidder_DataBound1(object sender, EventArgs e)
    {
        for (int i = 0; i < grvBidder.Rows.Count; i++)
        {
            int id = Convert.ToInt16(grvBidder.DataKeys[i].Value);
            LinkButton lbst = (LinkButton)grvBidder.Rows[i].FindControl("lbtnStatus");
            Button btn = (Button)grvBidder.Rows[i].FindControl("btnMail");
            Label lblMail = (Label)grvBidder.Rows[i].FindControl("lblMail");
            // A row counts as chosen only when its link text matches the stored Status and that
            // status is "Selected"; the bid is read again for each check.
            if (lbst.Text == d.GetBidDetails(id).Rows[0]["Status"].ToString() && lbst.Text=="Selected")
            {
                // IsDone is set once the mail has been sent, so the mail button is hidden and the
                // status link is disabled.
                if (d.GetBidDetails(id).Rows[0]["IsDone"].ToString() == "True")
                {
                    btn.Visible = false;
                    lbst.Enabled = false;
                    lbst.ForeColor = System.Drawing.Color.Blue;
                    lblMail.Visible = true;
                    lblMail.Text = "Mail Sent";
                   
                }
                else
                {
                    btn.Visible = true;
                    btn.Enabled = true;
                    lbst.CommandName = "ast";
                    lbst.ForeColor = System.Drawing.Color.Blue;
                    lblMail.Text = "";
                    lblMail.Visible = false;

                }

            }
            else
            {
                // Any other bid shows a disabled mail button and a link that raises "as".
                btn.Visible = true;
                lbst.CommandName = "as";
                btn.Enabled = false;
                lbst.ForeColor = System.Drawing.Color.Maroon;
                lblMail.Visible = false;
                lblMail.Text = "";
            }
        }
    }
    protected void grvBidder_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvBidder.PageIndex = e.NewPageIndex;
        fillgrid();
    }
}
