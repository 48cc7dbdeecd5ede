/*
 * Exercises the bidding status page as the logged-in seeded company. It covers paging one tender
 * at a time with end messages, and toggling a bidder between Select and Selected, which enables
 * and disables its mail button. It also covers mailing a selected bidder, which marks the tender
 * done.
 */
using Xunit;

// Acme's tenders, newest first: T003 (one bid), T002, T001 (two bids).
public class BiddingTests
{
    [Fact]
    public void TendersOneAPageWithEnds()
    {
        var b = Browser.LoggedIn();
        b.Get("BiddingStatus.aspx");
        Assert.Contains("School road widening (T003)", b.Html);
        // Previous on the first tender shows a message instead of moving.
        b.Click("lbtnPrevious");
        Assert.Contains("This is First Record", b.Html);
        b.Click("lbtnNext");
        Assert.Contains("Office building (T002)", b.Html);
        b.Click("lbtnLast");
        Assert.Contains("Pune ring road repair (T001)", b.Html);
        // There are three tenders, so the last is page 3.
        Assert.Contains("Page:3", b.Html);
        b.Click("lbtnNext");
        Assert.Contains("This is Last record", b.Html);
        b.Click("lbtnFirst");
        Assert.Contains("(T003)", b.Html);
    }

    [Fact]
    public void SelectBidderAndTakeItBack()
    {
        var b = Browser.LoggedIn();
        b.Get("BiddingStatus.aspx");
        b.Click("lbtnBidders");
        Assert.Contains("roadkings@bidder.example", b.Html);
        Assert.Contains(">Select</a>", b.Html);
        Assert.Contains("value=\"Send Mail\" disabled", b.Html);
        b.Click("lbtnStatus");
        Assert.Contains(">Selected</a>", b.Html);
        Assert.DoesNotContain("disabled", b.Html);
        b.Click("lbtnStatus");
        Assert.Contains(">Select</a>", b.Html);
        Assert.Contains("value=\"Send Mail\" disabled", b.Html);
    }

    [Fact]
    public void MailToSelectedBidder()
    {
        var mail = "../../../../run/mail/new";
        // Snapshots the mail folder so the one file this test adds can be found with Except; a
        // missing folder counts as empty.
        var before = Directory.Exists(mail) ? Directory.GetFiles(mail) : [];
        var b = Browser.LoggedIn();
        b.Get("BiddingStatus.aspx");
        b.Click("lbtnLast");
        b.Click("lbtnBidders");
        // The full ctl03 name targets that row's link, since a bare id would match the first
        // row's.
        b.Click("ctl03$lbtnStatus");
        b.Click("ctl03$btnMail");
        Assert.Contains("Mail Sent", b.Html);
        Assert.DoesNotContain("ctl03$btnMail", b.Html);
        var sent = File.ReadAllText(Directory.GetFiles(mail).Except(before).Single());
        Assert.Contains("To: tar@bidder.example", sent);
        Assert.Contains("Subject: Bidding Details", sent);
        b.Get("BiddingStatus.aspx");
        b.Click("lbtnLast");
        Assert.Contains("Status: Bidding Done", b.Html);
    }
}
