<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="Aboutus.aspx.cs" Inherits="Company_Aboutus" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>About us</h2>
    <p>Online Tender brings companies that need work done together with the bidders who do it.</p>
</asp:Content>
