<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="FAQ.aspx.cs" Inherits="Company_FAQ" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>FAQ</h2>
    <p>How do I add a tender? Choose Add Tender on the homepage and fill in the form. How do I choose a winner? Open Bidding Status, show a tender's bidders, select one and send the mail.</p>
</asp:Content>
