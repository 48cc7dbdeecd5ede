<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Home.aspx.cs" Inherits="Home" %>
<html>
<head runat="server"><title>Online Tender: Company Login</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Company Login</h2>
        E-mail Id: <asp:TextBox ID="txtEmailId" runat="server" /><br />
        Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
        <asp:Label ID="lblmsg" runat="server" />
    </form>
</body>
</html>
