<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="CompanyProfile.aspx.cs" Inherits="Company_CompanyProfile" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Company Profile</h2>
    <asp:FormView ID="frmCompanyProfile" runat="server" DataKeyNames="ProfileId" OnModeChanging="frmCompanyProfile_ModeChanging"
        OnItemUpdating="frmCompanyProfile_ItemUpdating" OnPageIndexChanging="frmCompanyProfile_PageIndexChanging" OnItemCommand="frmCompanyProfile_ItemCommand">
        <ItemTemplate>
            <asp:Image ID="imgUser" runat="server" ImageUrl='<%# Eval("UserImage") %>' Visible='<%# Eval("UserImage").ToString() != "" %>' Width="120" /><br />
            Company Name: <%# Eval("CompanyName") %><br />
            Name: <%# Eval("FirstName") %> <%# Eval("LastName") %><br />
            Gender: <asp:Label ID="lblGender" runat="server" Text='<%# Eval("Gender") %>' /><br />
            Address: <%# Eval("Address") %><br />
            State: <asp:Label ID="lblState" runat="server" Text='<%# Eval("StateName") %>' /><br />
            City: <asp:Label ID="lblCity" runat="server" Text='<%# Eval("CityName") %>' /><br />
            Mobile No: <%# Eval("MobileNo") %><br />
            E-mail Id: <%# Eval("EmailId") %><br />
            Head Quarter: <asp:Label ID="lblHQ" runat="server" Text='<%# Eval("HeadQuarter") %>' /><br />
            Head Office Address: <%# Eval("HeadAddress") %><br />
            <asp:Button ID="btnEdit" runat="server" CommandName="Edit" Text="Edit" />
        </ItemTemplate>
        <EditItemTemplate>
            <asp:Image ID="imgUser1" runat="server" ImageUrl='<%# Eval("UserImage") %>' Width="120" /><asp:FileUpload ID="fuImage" runat="server" /><br />
            Company Name: <asp:TextBox ID="txtCompanyName" runat="server" Text='<%# Eval("CompanyName") %>' /><br />
            First Name: <asp:TextBox ID="txtFname" runat="server" Text='<%# Eval("FirstName") %>' /><br />
            Last Name: <asp:TextBox ID="txtLname" runat="server" Text='<%# Eval("LastName") %>' /><br />
            Gender: <asp:RadioButtonList ID="rblGender" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Male</asp:ListItem><asp:ListItem>Female</asp:ListItem></asp:RadioButtonList>
            Address: <asp:TextBox ID="txtAddress" runat="server" Text='<%# Eval("Address") %>' /><br />
            State: <asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged" /><br />
            City: <asp:DropDownList ID="ddlCity" runat="server" /><br />
            Mobile No: <asp:TextBox ID="txtMobileno" runat="server" Text='<%# Eval("MobileNo") %>' /><br />
            Head Quarter: <asp:DropDownList ID="ddlHQ" runat="server"><asp:ListItem>Mumbai</asp:ListItem><asp:ListItem>Delhi</asp:ListItem>
                <asp:ListItem>Bangalore</asp:ListItem><asp:ListItem>Chennai</asp:ListItem><asp:ListItem>Kolkata</asp:ListItem></asp:DropDownList><br />
            Head Office Address: <asp:TextBox ID="txtHA" runat="server" Text='<%# Eval("HeadAddress") %>' /><br />
            <asp:Button ID="btnUpdate" runat="server" CommandName="Update" Text="Update" />
            <asp:Button ID="btnCancel" runat="server" CommandName="cancel" Text="Cancel" />
        </EditItemTemplate>
    </asp:FormView>
    <asp:Label ID="Label1" runat="server" />
</asp:Content>
