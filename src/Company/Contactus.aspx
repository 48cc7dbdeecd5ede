<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="Contactus.aspx.cs" Inherits="Company_Contactus" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Contact us</h2>
    <p>Write to support@tender.example or call 020 4000 0000, Monday to Friday.</p>
</asp:Content>
