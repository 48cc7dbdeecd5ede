/*
 * Shows the signed-in company's profile in the frmCompanyProfile FormView and lets the user edit
 * and save it. fillform loads the record for the session id and is called again after each mode or
 * page change, because the FormView is rebound by hand. Entering edit mode reads the state, city,
 * gender and headquarters labels from the read-only template before switching. Their text is then
 * used to preselect the matching radio item and drop-down entries, and the cities for the chosen
 * state are loaded. Saving gathers the edit template's fields into the shared BAL object, stores
 * an uploaded .jpg under ~/UserImage and passes the record to d.updateProfile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class Company_CompanyProfile : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on the first request and on any postback without a session value, so a postback
        // after the session expires is sent home.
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
                fillform();
            }
            else
            {
                Response.Redirect("~/Home.aspx");
            }
        }
    }
    
    private void fillform()
    {
        b.Eid = Session["UserAuthentication"].ToString();
        frmCompanyProfile.DataSource = d.selectuserprofile(b);
        frmCompanyProfile.DataBind();
    }
    protected void frmCompanyProfile_ModeChanging(object sender, FormViewModeEventArgs e)
    {
        // Captured before the switch, because the rebind below replaces the row with the edit
        // template and only these references keep the values that were shown.
        Label slid = (Label)frmCompanyProfile.Row.FindControl("lblState");
        Label clid = (Label)frmCompanyProfile.Row.FindControl("lblCity");
        Label lbgen = (Label)frmCompanyProfile.Row.FindControl("lblGender");
        Label lbhq = (Label)frmCompanyProfile.Row.FindControl("lblHQ");
        if (e.NewMode == FormViewMode.Edit)
        {
            frmCompanyProfile.ChangeMode(e.NewMode);
            // Rebinds so the edit template's controls exist before they are looked up below.
            fillform();
            RadioButtonList rblgen = (RadioButtonList)frmCompanyProfile.Row.FindControl("rblGender");
            for (int i = 0; i < rblgen.Items.Count; i++)
            {
                if (lbgen.Text == rblgen.Items[i].Text)
                {
                    rblgen.Items[i].Selected = true;
                }

            }
            DropDownList ddlstate = (DropDownList)frmCompanyProfile.Row.FindControl("ddlState");
            ddlstate.DataSource = d.selectstate();
            ddlstate.DataTextField = "StateName";
            ddlstate.DataValueField = "StateId";
            ddlstate.DataBind();
            // The placeholder has value "0"; if no state name matches the label, it stays selected
            // and k below is 0.
            ddlstate.Items.Insert(0, new ListItem("Select State", "0"));
            for (int i = 0; i < ddlstate.Items.Count; i++)
            {
                if (slid.Text == ddlstate.Items[i].Text)
                {
                    ddlstate.Items[i].Selected = true;
                }
            }
            // The selected state's id picks which cities load, so the city list fits the state
            // shown; a state item with value 5 loads selectcity(5).
            int k = Convert.ToInt16(ddlstate.SelectedValue);
            DropDownList ddlcity = (DropDownList)frmCompanyProfile.Row.FindControl("ddlCity");
            ddlcity.DataSource = d.selectcity(k);
            ddlcity.DataTextField = "CityName";
            ddlcity.DataValueField = "CityId";
            ddlcity.DataBind();
            ddlcity.Items.Insert(0, new ListItem("Select City", "0"));

            for (int i = 0; i < ddlcity.Items.Count; i++)
            {
                if (clid.Text == ddlcity.Items[i].Text)
                {
                    ddlcity.Items[i].Selected = true;
                }
            }
            // ddlHQ is not rebound here; its items come from the edit template and are matched by
            // text.
            DropDownList ddlhq = (DropDownList)frmCompanyProfile.Row.FindControl("ddlHQ");
            for (int i = 0; i < ddlhq.Items.Count; i++)
            {
                if (lbhq.Text == ddlhq.Items[i].Text)
                {
                    ddlhq.Items[i].Selected = true;
                }
            }
        }
    }
    protected void frmCompanyProfile_ItemUpdating(object sender, FormViewUpdateEventArgs e)
    {
        // The FormView's first data key is taken as the profile id and passed on as b.Pid.
        int uid = Convert.ToInt16(frmCompanyProfile.DataKey[0].ToString());
        TextBox txtcomp = (TextBox)frmCompanyProfile.Row.FindControl("txtCompanyName");
        TextBox txtfname = (TextBox)frmCompanyProfile.Row.FindControl("txtFname");
        TextBox txtlname = (TextBox)frmCompanyProfile.Row.FindControl("txtLname");
        RadioButtonList rblgen = (RadioButtonList)frmCompanyProfile.Row.FindControl("rblGender");
        TextBox txtadd = (TextBox)frmCompanyProfile.Row.FindControl("txtAddress");
        DropDownList ddlstate = (DropDownList)frmCompanyProfile.Row.FindControl("ddlState");
        DropDownList ddlcity = (DropDownList)frmCompanyProfile.Row.FindControl("ddlCity");
        TextBox txtmob = (TextBox)frmCompanyProfile.Row.FindControl("txtMobileno");
        TextBox txtimg = (TextBox)frmCompanyProfile.Row.FindControl("txtImage");
        Image imgusr = (Image)frmCompanyProfile.Row.FindControl("imgUser1");
        FileUpload fupic = (FileUpload)frmCompanyProfile.Row.FindControl("fuImage");
        DropDownList ddlhq = (DropDownList)frmCompanyProfile.Row.FindControl("ddlHQ");
        TextBox txthq = (TextBox)frmCompanyProfile.Row.FindControl("txtHA");
        b.Compnm = txtcomp.Text;
        b.Fname = txtfname.Text;
        b.Lname = txtlname.Text;
        // Both branches store the selected item's text as b.gen.
        if (rblgen.SelectedItem.ToString() == "Male")
        {
            b.gen = rblgen.SelectedItem.ToString();
        }
        else
        {
            b.gen = rblgen.SelectedItem.ToString();
        }
        b.add = txtadd.Text;
        b.sid = Convert.ToInt16(ddlstate.SelectedValue);
        b.cid = Convert.ToInt16(ddlcity.SelectedValue);
        b.mobno = txtmob.Text;

        if (fupic.HasFile)
        {
            // The GUID prefix keeps saved names distinct, so two uploads of photo.jpg do not
            // overwrite each other.
            string fileName = Guid.NewGuid() + "_" + fupic.FileName;
            string Extn = Path.GetExtension(fileName);
            // Only a lowercase .jpg extension is saved; any other file, and no upload at all,
            // keeps the image URL already shown.
            if (Extn == ".jpg")
            {
                string savelocation = Server.MapPath("~/UserImage/") + fileName;
                fupic.SaveAs(savelocation);
                string imgLocation = "~/UserImage/" + fileName;
                b.UserImage = imgLocation;
            }
            else
            {
                b.UserImage = imgusr.ImageUrl;
            }
        }
        else
        {
            b.UserImage = imgusr.ImageUrl;
        }
        // HQ stores the selected item's text, not its value.
        b.HQ = ddlhq.SelectedItem.ToString();
        b.HA = txthq.Text;

        b.Pid = uid;
        // A result above zero counts as success, and either way the form goes back to read-only
        // with freshly loaded data.
        int i = d.updateProfile(b);
        if (i > 0)
            Label1.Text = "Profile Updated Successfully";
        else
            Label1.Text = "Profile Not Updated Successfully";
        frmCompanyProfile.ChangeMode(FormViewMode.ReadOnly);
        fillform();
    }
    protected void frmCompanyProfile_PageIndexChanging(object sender, FormViewPageEventArgs e)
    {
        frmCompanyProfile.PageIndex = e.NewPageIndex;
        fillform();
    }
    protected void frmCompanyProfile_ItemCommand(object sender, FormViewCommandEventArgs e)
    {
        // Cancel reloads the page by redirect, so the form returns to its read-only first-load
        // state.
        if (e.CommandName == "cancel")
        {
            Response.Redirect("~/Company/CompanyProfile.aspx");
        }
    }
    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlstate = (DropDownList)sender;
        // The handler is wired to the edit template's state list, so the sender's naming container
        // is the FormView, and the city list is found there.
        FormView frmView = (FormView)ddlstate.NamingContainer;
        DropDownList ddlcity = (DropDownList)frmView.FindControl("ddlCity");
        DropDownList ddlState1 = (DropDownList)frmView.FindControl("ddlState");
        int stateId = Convert.ToInt16(ddlState1.SelectedValue);
        ddlcity.DataSource = d.selectcity(stateId);
        ddlcity.DataValueField = "CityId";
        ddlcity.DataTextField = "CityName";
        ddlcity.DataBind();
        // Cities reload for the new state with the same placeholder; choosing the "0" entry loads
        // selectcity(0).
        ddlcity.Items.Insert(0, new ListItem("Select City", "0"));
    }
}
