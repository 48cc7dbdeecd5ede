<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="Tender_Details.aspx.cs" Inherits="Company_Tender_Details" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Add Tender</h2>
    <table>
        <tr><td>Tender Code</td><td><asp:TextBox ID="txtTenderCode" runat="server" /></td></tr>
        <tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
        <tr><td>Upload Date</td><td><asp:TextBox ID="txtUploadDate" runat="server" TextMode="Date" /></td></tr>
        <tr><td>Image (.jpg)</td><td><asp:FileUpload ID="fpImage" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtDesc" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>Minimum Cost</td><td><asp:TextBox ID="txtMinimumCost" runat="server" /></td></tr>
        <tr><td>Company</td><td><asp:DropDownList ID="ddlUser" runat="server" /></td></tr>
        <tr><td>Category</td><td><asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged" /></td></tr>
        <tr><td>SubCategory</td><td><asp:DropDownList ID="ddlSubCategory" runat="server"><asp:ListItem Value="0">Select SubCategory</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged" /></td></tr>
        <tr><td>City</td><td><asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">Select City</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Start Date</td><td><asp:TextBox ID="txtStartDate" runat="server" TextMode="Date" /></td></tr>
        <tr><td>End Date</td><td><asp:TextBox ID="txtEndDate" runat="server" TextMode="Date" /></td></tr>
    </table>
    <asp:Button ID="btnTender" runat="server" Text="Add Tender" OnClick="btnTender_Click" />
    <asp:Button ID="btnTender1" runat="server" Text="Clear" OnClick="btnTender1_Click" />
    <asp:Label ID="Label14" runat="server" />
    <h2>Your Tenders</h2>
    <asp:GridView ID="grvTenderDetails" runat="server" AutoGenerateColumns="false" DataKeyNames="TenderId" AllowPaging="true" PageSize="2"
        OnRowEditing="grvTenderDetails_RowEditing" OnRowUpdating="grvTenderDetails_RowUpdating" OnRowCancelingEdit="grvTenderDetails_RowCancelingEdit"
        OnRowDeleting="grvTenderDetails_RowDeleting" OnPageIndexChanging="grvTenderDetails_PageIndexChanging">
        <Columns>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
            <asp:TemplateField HeaderText="Id"><ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("TenderId") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Code">
                <ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("TenderCode") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("TenderCode") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Title">
                <ItemTemplate><asp:Label ID="Label3" runat="server" Text='<%# Eval("TenderTitle") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("TenderTitle") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Uploaded">
                <ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# Eval("UploadDate", "{0:yyyy-MM-dd}") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("UploadDate", "{0:yyyy-MM-dd}") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Image">
                <ItemTemplate><asp:Image ID="Image1" runat="server" ImageUrl='<%# Eval("TenderImage") %>' Visible='<%# Eval("TenderImage").ToString() != "" %>' Width="60" /></ItemTemplate>
                <EditItemTemplate><asp:Image ID="Image2" runat="server" ImageUrl='<%# Eval("TenderImage") %>' Width="60" /><asp:FileUpload ID="FileUpload1" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Description">
                <ItemTemplate><asp:Label ID="Label6" runat="server" Text='<%# Eval("TenderDescription") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox5" runat="server" Text='<%# Eval("TenderDescription") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Company">
                <ItemTemplate><asp:Label ID="Label7" runat="server" Text='<%# Eval("CompanyName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="DropDownList1" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Category">
                <ItemTemplate><asp:Label ID="Label8" runat="server" Text='<%# Eval("CategoryName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="SubCategory">
                <ItemTemplate><asp:Label ID="Label9" runat="server" Text='<%# Eval("SubCategoryName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="DropDownList3" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="State">
                <ItemTemplate><asp:Label ID="Label10" runat="server" Text='<%# Eval("StateName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="DropDownList4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList4_SelectedIndexChanged" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="City">
                <ItemTemplate><asp:Label ID="Label11" runat="server" Text='<%# Eval("CityName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="DropDownList5" runat="server" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Minimum Cost">
                <ItemTemplate><asp:Label ID="Label12" runat="server" Text='<%# Eval("MinimumCost") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox6" runat="server" Text='<%# Eval("MinimumCost") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Start Date">
                <ItemTemplate><%# Eval("StartDate", "{0:yyyy-MM-dd}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox7" runat="server" Text='<%# Eval("StartDate", "{0:yyyy-MM-dd}") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="End Date">
                <ItemTemplate><%# Eval("EndDate", "{0:yyyy-MM-dd}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox8" runat="server" Text='<%# Eval("EndDate", "{0:yyyy-MM-dd}") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Status" DataField="TenderStatus" ReadOnly="true" />
        </Columns>
    </asp:GridView>
</asp:Content>
