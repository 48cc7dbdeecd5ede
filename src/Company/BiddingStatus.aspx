<%@ Page Language="C#" MasterPageFile="~/Company/Company.master" AutoEventWireup="true" CodeFile="BiddingStatus.aspx.cs" Inherits="Company_BiddingStatus" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>Bidding Status</h2>
    <asp:DataList ID="TenderDetails" runat="server" DataKeyField="TenderId" OnItemCommand="TenderDetails_ItemCommand">
        <ItemTemplate>
            <h3><%# Eval("TenderTitle") %> (<%# Eval("TenderCode") %>)</h3>
            Open <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> to <%# Eval("EndDate", "{0:yyyy-MM-dd}") %>, minimum cost <%# Eval("MinimumCost") %><br />
            Status: <%# Eval("TenderStatus") %><br />
            <asp:LinkButton ID="lbtnBidders" runat="server" CommandName="asn" Text="Show Bidders" />
        </ItemTemplate>
    </asp:DataList>
    <asp:LinkButton ID="lbtnFirst" runat="server" Text="First" OnClick="lbtnFirst_Click" />
    <asp:LinkButton ID="lbtnPrevious" runat="server" Text="Previous" OnClick="lbtnPrevious_Click" />
    <asp:LinkButton ID="lbtnNext" runat="server" Text="Next" OnClick="lbtnNext_Click" />
    <asp:LinkButton ID="lbtnLast" runat="server" Text="Last" OnClick="lbtnLast_Click" />
    <asp:Label ID="lblmsg" runat="server" />
    <asp:GridView ID="grvBidder" runat="server" AutoGenerateColumns="false" DataKeyNames="BidId" AllowPaging="true" EmptyDataText="No bids yet"
        OnRowCommand="grvBidder_RowCommand" OnDataBound="grvBidder_DataBound1" OnPageIndexChanging="grvBidder_PageIndexChanging">
        <Columns>
            <asp:BoundField HeaderText="Bidder" DataField="BidderName" />
            <asp:BoundField HeaderText="E-mail Id" DataField="EmailId" />
            <asp:BoundField HeaderText="Bid Amount" DataField="BidAmount" />
            <asp:TemplateField HeaderText="Status">
                <ItemTemplate>
                    <asp:LinkButton ID="lbtnStatus" runat="server" Text='<%# Eval("Status") %>' CommandArgument='<%# Eval("BidId") %>' />
                    <asp:Button ID="btnMail" runat="server" Text="Send Mail" CommandName="sm" CommandArgument='<%# Eval("BidId") + "," + Eval("TenderId") %>' />
                    <asp:Label ID="lblMail" runat="server" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
