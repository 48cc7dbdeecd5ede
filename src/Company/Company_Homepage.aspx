<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="Company_Homepage.aspx.cs" Inherits="Company_Company_Homepage" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Welcome</h2>
    <asp:RadioButtonList ID="rbl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbl_SelectedIndexChanged">
        <asp:ListItem>Add Tender</asp:ListItem>
        <asp:ListItem>Select Bidder</asp:ListItem>
    </asp:RadioButtonList>
</asp:Content>
