<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="ChangePassword.aspx.cs" Inherits="Company_ChangePassword" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Change Password</h2>
    Old Password: <asp:TextBox ID="txtOldpwd" runat="server" TextMode="Password" /><br />
    New Password: <asp:TextBox ID="txtNewpwd" runat="server" TextMode="Password" /><br />
    Confirm Password: <asp:TextBox ID="txtConfipwd" runat="server" TextMode="Password" /><br />
    <asp:Button ID="btnCP" runat="server" Text="Change Password" OnClick="btnCP_Click" />
    <asp:Button ID="btnCP1" runat="server" Text="Clear" OnClick="btnCP1_Click" />
    <asp:Label ID="Label1" runat="server" />
</asp:Content>
