/*
 * Lists the tenders for the date passed in the Udate query string, binding d.DatewiseTenders to
 * the grvDate grid on first load and again on each page change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Company_DatewiseTenders : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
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
            // Udate must be present and parse as a date; a missing value makes ToString throw, and
            // unparsable text makes Convert.ToDateTime throw a FormatException.
            DateTime date = Convert.ToDateTime(Request.QueryString["Udate"].ToString());
            fillgrid(date);
        }
    }
    public void fillgrid(DateTime date)
    {
        grvDate.DataSource = d.DatewiseTenders(date);
        grvDate.DataBind();

    }
    protected void grvDate_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grvDate.PageIndex = e.NewPageIndex;
        // The date is read from the query string again, because it is not kept between postbacks.
        fillgrid(Convert.ToDateTime(Request.QueryString["Udate"].ToString()));
    }
}
