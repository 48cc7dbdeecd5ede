<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="DatewiseTenders.aspx.cs" Inherits="Company_DatewiseTenders" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Tenders by Upload Date</h2>
    <asp:GridView ID="grvDate" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="2" OnPageIndexChanging="grvDate_PageIndexChanging" EmptyDataText="No tenders found">
        <Columns>
            <asp:BoundField HeaderText="Code" DataField="TenderCode" />
            <asp:BoundField HeaderText="Title" DataField="TenderTitle" />
            <asp:BoundField HeaderText="Uploaded" DataField="UploadDate" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:BoundField HeaderText="Company" DataField="CompanyName" />
            <asp:BoundField HeaderText="Minimum Cost" DataField="MinimumCost" />
            <asp:BoundField HeaderText="Status" DataField="TenderStatus" />
        </Columns>
    </asp:GridView>
</asp:Content>
