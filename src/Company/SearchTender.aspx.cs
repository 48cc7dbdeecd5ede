/*
 * Lists tenders for the search text in the Title query string, binding d.SearchTender to grvTitle
 * on first load and again when the grid's page changes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Company_SearchTender : System.Web.UI.Page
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
            // Convert.ToString does not throw when Title is missing, so SearchTender gets whatever
            // the query string holds.
            string search = Convert.ToString(Request.QueryString["Title"]);
            fillgrid(search);
        }
    }
    public void fillgrid(string title)
    {
        grvTitle.DataSource = d.SearchTender(title);
        grvTitle.DataBind();
    }
    protected void grvTitle_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The search text is read from the query string again on each page change instead of being
        // kept in view state.
        grvTitle.PageIndex = e.NewPageIndex;
        fillgrid(Convert.ToString(Request.QueryString["Title"]));
    }
}
