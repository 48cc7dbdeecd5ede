/*
 * Lets a signed-in company user add, list, edit and delete tenders. The page fields b and d carry
 * the work: each handler copies form or grid-row values onto b and passes it to a d method, then
 * calls fillgrid to rebind the grid for the session's user ID. State and category choices drive
 * cascading city and subcategory lists, both in the add form and in the grid's edit row, where
 * saved names are matched back to list items. Uploaded images are kept only when the file name
 * ends in .jpg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Company_Tender_Details : System.Web.UI.Page
{
    BAL b = new BAL();
    DAL d = new DAL();
    /// <summary>
    /// On later postbacks with a live session nothing is rebound here; the handlers rebind whatever
    /// they change.
    /// </summary>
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
            selectst();
            selectcat();
            selectComp();
            fillgrid();
        }
    }
    /// <summary>
    /// Sets b.Eid from the session's user ID before the query, so the grid lists tenders for that
    /// ID; every handler that changes data, paging or edit mode calls this to rebind.
    /// </summary>
    public void fillgrid()
    {
        b.Eid = Session["UserAuthentication"].ToString();
        grvTenderDetails.DataSource = d.selectTenderdetailAll(b);
        grvTenderDetails.DataBind();
    }
    private void selectComp()
    {
        ddlUser.DataSource = d.selectcomp();
        ddlUser.DataTextField = "CompanyName";
        ddlUser.DataValueField = "ProfileId";
        ddlUser.DataBind();
        // The placeholder is inserted after DataBind so it sits at index 0 with value 0, which the
        // reset handler relies on.
        ddlUser.Items.Insert(0, new ListItem("Select Company", "0"));
    }
    private void selectst()
    {
        ddlState.DataSource = d.selectstate();
        ddlState.DataTextField = "StateName";
        ddlState.DataValueField = "StateId";
        ddlState.DataBind();
        ddlState.Items.Insert(0, new ListItem("Select State", "0"));
    }
    private void selectcat()
    {
        ddlCategory.DataSource = d.selectcat();
        ddlCategory.DataTextField = "CategoryName";
        ddlCategory.DataValueField = "CategoryId";
        ddlCategory.DataBind();
        ddlCategory.Items.Insert(0, new ListItem("Select Category", "0"));
    }
    protected void btnTender_Click(object sender, EventArgs e)
    {
        b.Tcode = txtTenderCode.Text;
        b.Ttitle = txtTitle.Text;
        b.UD = Convert.ToDateTime(txtUploadDate.Text);
        // A new GUID prefix keeps uploads with the same name apart: plan.jpg is saved as a GUID
        // followed by _plan.jpg, and GetExtension still returns .jpg.
        String fileName = Guid.NewGuid() + "_" + fpImage.FileName;
        String Extn = System.IO.Path.GetExtension(fileName);
        // The comparison is exact and case sensitive, so plan.JPG or an empty upload gives no
        // match; then nothing is saved and b.TImage is not assigned here.
        if (Extn == ".jpg")
        {
            // The file goes to the physical TenderImage folder, while the app-relative
            // ~/TenderImage/ path is what gets stored on b.
            String savelocation = Server.MapPath("~/TenderImage/") + fileName;
            fpImage.SaveAs(savelocation);
            String imgLocation = "~/TenderImage/" + fileName;
            b.TImage = imgLocation;
        }
       
      

        b.TDesc = txtDesc.Text;
        b.MCost = Convert.ToDecimal(txtMinimumCost.Text);

        // Each list's selected value is converted to a 16-bit number; a placeholder still chosen
        // gives 0.
        b.Pid = Convert.ToInt16(ddlUser.SelectedValue);
        b.catid = Convert.ToInt16(ddlCategory.SelectedValue);
        // The subcategory and city lists are filled only by the category and state change
        // handlers, so a category and a state must be picked first.
        b.scatid = Convert.ToInt16(ddlSubCategory.SelectedValue);
        b.sid = Convert.ToInt16(ddlState.SelectedValue);
        b.cid = Convert.ToInt16(ddlCity.SelectedValue);
        b.SD = Convert.ToDateTime(txtStartDate.Text);
        b.ED = Convert.ToDateTime(txtEndDate.Text);
        // Every new tender starts with this fixed status text.
        b.TStatus ="Tenders is under bid";
        int i = d.fillTenderDetails(b);
        if (i > 0)
        {
            Label14.Text = "Tender Inserted";
        }
        else
        {
            Label14.Text = "Tender Not Inserted";
        }
        // Rebinds whatever the outcome so the grid shows the current rows from the data layer.
        fillgrid();
    }
    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reloads the cities for the chosen state on every change and restores the Select City
        // placeholder; picking the state placeholder asks for cities of state 0.
        int id = Convert.ToInt16(ddlState.SelectedValue);
        ddlCity.DataSource = d.selectcity(id);
        ddlCity.DataTextField = "CityName";
        ddlCity.DataValueField = "CityId";
        ddlCity.DataBind();
        ddlCity.Items.Insert(0, new ListItem("Select City", "0"));
    }
    protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same cascade for categories: each change reloads the subcategory list for that category
        // ID.
        int id = Convert.ToInt16(ddlCategory.SelectedValue);
        ddlSubCategory.DataSource = d.selectSubcat(id);
        ddlSubCategory.DataTextField = "SubCategoryName";
        ddlSubCategory.DataValueField = "SubCategoryId";
        ddlSubCategory.DataBind();
        ddlSubCategory.Items.Insert(0, new ListItem("Select SubCategory:", "0"));
    }
    protected void grvTenderDetails_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The display labels are read before the grid switches the row to edit mode and is
        // rebound, because the company, category, subcategory, state and city names they hold are
        // used below to preselect the edit lists.
        Label lblTenderId = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label1");
        Label lblTcode = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label2");
        Label lblTtitle = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label3");
        Label lblUD = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label4");
        Label lblTI = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label5");
        Label lblTD = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label6");




        Label lblCompanyName = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label7");
        Label lblCategory = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label8");
        Label lblSubCategory = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label9");
        Label lblStateName = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label10");
        Label lblCityName = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label11");
        Label lblMinCost = (Label)grvTenderDetails.Rows[e.NewEditIndex].FindControl("Label12");

        // After EditIndex is set and fillgrid rebinds, the row at this index renders its edit
        // template, which is where DropDownList1 to DropDownList5 are found.
        grvTenderDetails.EditIndex = e.NewEditIndex;
        fillgrid();

        DropDownList ddlUser = (DropDownList)grvTenderDetails.Rows[e.NewEditIndex].FindControl("DropDownList1");
        // This edit list is filled from selectUser, while the add form's company list uses
        // selectcomp; both bind ProfileId as value and CompanyName as text.
        ddlUser.DataSource = d.selectUser();
        ddlUser.DataValueField = "ProfileId";
        ddlUser.DataTextField = "CompanyName";
        ddlUser.DataBind();
        ddlUser.Items.Insert(0, new ListItem("Select Company", "0"));
        // Items are matched by display text, not by ID: the item whose text equals the label's
        // company name is marked selected, and with no match the placeholder stays first.
        for (int i = 0; i < ddlUser.Items.Count; i++)
        {
            if (lblCompanyName.Text == ddlUser.Items[i].Text)
            {
                ddlUser.Items[i].Selected = true;
            }

        }
        DropDownList ddlCategory = (DropDownList)grvTenderDetails.Rows[e.NewEditIndex].FindControl("DropDownList2");
        ddlCategory.DataSource = d.selectcat();
        ddlCategory.DataValueField = "CategoryId";
        ddlCategory.DataTextField = "CategoryName";
        ddlCategory.DataBind();
        ddlCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        for (int i = 0; i < ddlCategory.Items.Count; i++)
        {
            if (lblCategory.Text == ddlCategory.Items[i].Text)
            {
                ddlCategory.Items[i].Selected = true;
            }

        }
        // The category preselected above decides which subcategories load; if no name matched,
        // SelectedValue is the placeholder's 0 and selectSubcat(0) is called.
        int cid = Convert.ToInt16(ddlCategory.SelectedValue);
        DropDownList ddlSubCategory = (DropDownList)grvTenderDetails.Rows[e.NewEditIndex].FindControl("DropDownList3");
        ddlSubCategory.DataSource = d.selectSubcat(cid);
        ddlSubCategory.DataTextField = "SubCategoryName";
        ddlSubCategory.DataValueField = "SubCategoryId";
        ddlSubCategory.DataBind();
        ddlSubCategory.Items.Insert(0, new ListItem("Select SubCategory", "0"));
        for (int i = 0; i < ddlSubCategory.Items.Count; i++)
        {
            if (lblSubCategory.Text == ddlSubCategory.Items[i].Text)
            {
                ddlSubCategory.Items[i].Selected = true;
            }

        }
        DropDownList ddlState = (DropDownList)grvTenderDetails.Rows[e.NewEditIndex].FindControl("DropDownList4");
        ddlState.DataSource = d.selectstate();
        ddlState.DataValueField = "StateId";
        ddlState.DataTextField = "StateName";
        ddlState.DataBind();
        ddlState.Items.Insert(0, new ListItem("Select State", "0"));
        for (int i = 0; i < ddlState.Items.Count; i++)
        {
            if (lblStateName.Text == ddlState.Items[i].Text)
            {
                ddlState.Items[i].Selected = true;
            }

        }
        // State and city follow the same chain as category and subcategory: the preselected
        // state's ID loads its cities before the saved city name is matched.
        int sid = Convert.ToInt16(ddlState.SelectedValue);
        DropDownList ddlCity = (DropDownList)grvTenderDetails.Rows[e.NewEditIndex].FindControl("DropDownList5");
        ddlCity.DataSource = d.selectcity(sid);
        ddlCity.DataTextField = "CityName";
        ddlCity.DataValueField = "CityId";
        ddlCity.DataBind();
        ddlCity.Items.Insert(0, new ListItem("Select City", "0"));
        for (int i = 0; i < ddlCity.Items.Count; i++)
        {
            if (lblCityName.Text == ddlCity.Items[i].Text)
            {
                ddlCity.Items[i].Selected = true;
            }

        }


    }
    protected void DropDownList4_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl = (DropDownList)sender;
        // The sender is the state list inside the grid's edit row; its NamingContainer is that
        // GridViewRow, so the city list refreshed is the one in the same row, not the add form's
        // ddlCity.
        GridViewRow r = (GridViewRow)ddl.NamingContainer;
        DropDownList ddlCity = (DropDownList)r.FindControl("DropDownList5");
        DropDownList ddlState = (DropDownList)r.FindControl("DropDownList4");

        int sid = Convert.ToInt16(ddlState.SelectedValue);

        ddlCity.DataSource = d.selectcity(sid);
        ddlCity.DataValueField = "CityId";
        ddlCity.DataTextField = "CityName";
        ddlCity.DataBind();
        ddlCity.Items.Insert(0, new ListItem("Select City", "0"));
    }
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl = (DropDownList)sender;
        GridViewRow r = (GridViewRow)ddl.NamingContainer;
        // Same row-scoped lookup for the category list: its value reloads DropDownList3 in that
        // row.
        DropDownList ddlSubCategory = (DropDownList)r.FindControl("DropDownList3");
        DropDownList ddlCategory = (DropDownList)r.FindControl("DropDownList2");

        int cid = Convert.ToInt16(ddlCategory.SelectedValue);

        ddlSubCategory.DataSource = d.selectSubcat(cid);
        ddlSubCategory.DataValueField = "SubCategoryId";
        ddlSubCategory.DataTextField = "SubCategoryName";
        ddlSubCategory.DataBind();
        ddlSubCategory.Items.Insert(0, new ListItem("Select SubCategory", "0"));
    }
    protected void grvTenderDetails_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting EditIndex to -1 leaves edit mode; the grid is rebound so the row shows its
        // display template again.
        grvTenderDetails.EditIndex = -1;
        fillgrid();
    }
    protected void grvTenderDetails_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The tender ID comes from the grid's data key for the row, not from a visible field;
        // Convert.ToInt16 throws OverflowException for keys above 32767.
        int Id = Convert.ToInt16(grvTenderDetails.DataKeys[e.RowIndex].Value);

        TextBox txtTencode = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox1");
        TextBox txtTendTitle = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox2");
        TextBox txtUploadDate = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox3");
        FileUpload fuImage = (FileUpload)grvTenderDetails.Rows[e.RowIndex].FindControl("FileUpload1");
        Image imgImage = (Image)grvTenderDetails.Rows[e.RowIndex].FindControl("Image2");
        TextBox txtTendDesc = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox5");
        TextBox txtMinCost = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox6");

        DropDownList ddlUserEdit = (DropDownList)grvTenderDetails.Rows[e.RowIndex].FindControl("DropDownList1");
        DropDownList ddlCategoryEdit = (DropDownList)grvTenderDetails.Rows[e.RowIndex].FindControl("DropDownList2");
        DropDownList ddlSubCategoryEdit = (DropDownList)grvTenderDetails.Rows[e.RowIndex].FindControl("DropDownList3");
        DropDownList ddlStateEdit = (DropDownList)grvTenderDetails.Rows[e.RowIndex].FindControl("DropDownList4");
        DropDownList ddlCityEdit = (DropDownList)grvTenderDetails.Rows[e.RowIndex].FindControl("DropDownList5");
        TextBox txtstartDate = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox7");
        TextBox txtenddate = (TextBox)grvTenderDetails.Rows[e.RowIndex].FindControl("TextBox8");

       

        b.Tcode = txtTencode.Text;
        b.Ttitle = txtTendTitle.Text;
        b.UD = Convert.ToDateTime(txtUploadDate.Text);

        
        // The image is replaced only when a new file with exactly .jpg as its extension is
        // uploaded; otherwise the URL already shown in Image2 is written back, so the stored path
        // is kept.
        if (fuImage.HasFile)
        {
            String fileImage = Guid.NewGuid() + "_" + fuImage.FileName;
            String Extn = System.IO.Path.GetExtension(fileImage);
            if (Extn == ".jpg")
            {
                String savelocation = Server.MapPath("~/TenderImage/") + fileImage;
                fuImage.SaveAs(savelocation);
                String imgLocation = "~/TenderImage/" + fileImage;
                b.TImage = imgLocation;
            }
            else
            {
                b.TImage = imgImage.ImageUrl;
            }
        }
        else
        {
            b.TImage = imgImage.ImageUrl;
        }

        b.TDesc = txtTendDesc.Text;
        b.MCost = Convert.ToDecimal(txtMinCost.Text);

        // These lists were populated by RowEditing and by the two edit-row change handlers above.
        b.Pid = Convert.ToInt16(ddlUserEdit.SelectedValue);
        b.catid = Convert.ToInt16(ddlCategoryEdit.SelectedValue);
        b.scatid = Convert.ToInt16(ddlSubCategoryEdit.SelectedValue);
        b.sid = Convert.ToInt16(ddlStateEdit.SelectedValue);
        b.cid = Convert.ToInt16(ddlCityEdit.SelectedValue);
        
        b.SD = Convert.ToDateTime(txtstartDate.Text);
        b.ED = Convert.ToDateTime(txtenddate.Text);
        // b.Tid tells updatetender which tender to change; a positive result is reported as
        // updated.
        b.Tid = Id;
        int i = d.updatetender(b);

        if (i > 0)
        {
            Label14.Text = "Tender updated";
        }
        else
        {
            Label14.Text = "Tender not updated";
        }
        // Leaves edit mode before rebinding so the grid returns to display rows.
        grvTenderDetails.EditIndex = -1;
        fillgrid();
    }
    protected void grvTenderDetails_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Only the row's data key is needed for a delete; a positive count from deletetender is
        // reported as success.
        int Id = Convert.ToInt16(grvTenderDetails.DataKeys[e.RowIndex].Value);
        b.Tid = Id;
        int i = d.deletetender(b);
        if (i > 0)
        {
            Label14.Text = "Tender deleted";
        }
        else
        {
            Label14.Text = "Tender not deleted";
        }
        // EditIndex is reset as well, so a delete also ends any edit that was open.
        grvTenderDetails.EditIndex = -1;
        fillgrid();
    }
    protected void grvTenderDetails_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void btnTender1_Click(object sender, EventArgs e)
    {
        txtTenderCode.Text = "";
        txtTitle.Text = "";
        txtUploadDate.Text = "";
        txtDesc.Text = "";
        txtMinimumCost.Text = "";
        txtStartDate.Text= "";
        txtEndDate.Text="";
        // Each list goes back to its first item, the placeholder with value 0 inserted when it was
        // filled; this needs every list, including city and subcategory, to hold at least that
        // item.
        ddlUser.SelectedValue = ddlUser.Items[0].Value;
        ddlCategory.SelectedValue = ddlCategory.Items[0].Value;
        ddlSubCategory.SelectedValue = ddlSubCategory.Items[0].Value;
        ddlState.SelectedValue = ddlState.Items[0].Value;
        ddlCity.SelectedValue = ddlCity.Items[0].Value;
    }
    protected void grvTenderDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid is bound by hand rather than through a data source control, so after the page
        // index changes it must be rebound via fillgrid.
        grvTenderDetails.PageIndex = e.NewPageIndex;
        fillgrid();
    }
}
