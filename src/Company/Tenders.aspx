<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="Tenders.aspx.cs" Inherits="Company_Tenders" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>All Tenders</h2>
    <asp:DataList ID="TenderDetails" runat="server">
        <ItemTemplate>
            <h3><%# Eval("TenderTitle") %> (<%# Eval("TenderCode") %>)</h3>
            <asp:Image ID="imgTender" runat="server" ImageUrl='<%# Eval("TenderImage") %>' Visible='<%# Eval("TenderImage").ToString() != "" %>' Width="200" />
            <p><%# Eval("TenderDescription") %></p>
            Uploaded <%# Eval("UploadDate", "{0:yyyy-MM-dd}") %>, open <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> to <%# Eval("EndDate", "{0:yyyy-MM-dd}") %><br />
            Minimum cost: <%# Eval("MinimumCost") %><br />
            Category: <%# Eval("CategoryName") %> / <%# Eval("SubCategoryName") %><br />
            Place: <%# Eval("CityName") %>, <%# Eval("StateName") %><br />
            Company: <%# Eval("CompanyName") %><br />
            Status: <%# Eval("TenderStatus") %>
        </ItemTemplate>
    </asp:DataList>
    <asp:LinkButton ID="lbtnFirst" runat="server" Text="First" OnClick="lbtnFirst_Click" />
    <asp:LinkButton ID="lbtnPrevious" runat="server" Text="Previous" OnClick="lbtnPrevious_Click" />
    <asp:LinkButton ID="lbtnNext" runat="server" Text="Next" OnClick="lbtnNext_Click" />
    <asp:LinkButton ID="lbtnLast" runat="server" Text="Last" OnClick="lbtnLast_Click" />
    <asp:Label ID="lblmsg" runat="server" />
</asp:Content>
