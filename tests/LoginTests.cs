/*
 * Checks login and the guard on company pages. It covers right and wrong credentials, and visitors
 * without a session being sent home on both plain requests and post-backs. It also covers the
 * homepage's choice list and the info pages.
 */
using Xunit;

public class LoginTests
{
    [Fact]
    public void RightPasswordOpensHomepageWithLinks()
    {
        var b = Browser.LoggedIn();
        // The browser follows the redirect, so Url is the page finally shown.
        Assert.EndsWith("/Company/Company_Homepage.aspx", b.Url);
        Assert.Contains("Add Tender", b.Html);
        foreach (var page in new[] { "Tender_Details", "Tenders", "BiddingStatus", "CompanyProfile", "ChangePassword", "Aboutus", "Contactus", "FAQ" })
            Assert.Contains("href=\"" + page + ".aspx\"", b.Html);
        // Both search forms submit by GET, producing the Title and Udate query strings that the
        // other tests open directly.
        Assert.Contains("<form action=\"SearchTender.aspx\" method=\"get\">Title: <input name=\"Title\"", b.Html);
        Assert.Contains("<form action=\"DatewiseTenders.aspx\" method=\"get\">Upload date: <input name=\"Udate\"", b.Html);
    }

    [Fact]
    public void WrongPasswordIsSaidAndStays()
    {
        var b = Browser.LoggedIn(password: "wrong");
        Assert.EndsWith("/Home.aspx", b.Url);
        Assert.Contains("Wrong E-mail Id or Password", b.Html);
        // An unknown email gets the same message as a wrong password.
        Assert.Contains("Wrong E-mail Id", Browser.LoggedIn("nobody@tender.example").Html);
    }

    [Theory]
    [InlineData("Company_Homepage.aspx"), InlineData("Tender_Details.aspx"), InlineData("Tenders.aspx"), InlineData("BiddingStatus.aspx"),
     InlineData("CompanyProfile.aspx"), InlineData("ChangePassword.aspx"), InlineData("Aboutus.aspx"), InlineData("Contactus.aspx"),
     InlineData("FAQ.aspx"), InlineData("SearchTender.aspx?Title=road"), InlineData("DatewiseTenders.aspx?Udate=2026-11-02")]
    public void GuardSendsVisitorHome(string page)
    {
        // A fresh browser carries no session cookie.
        var b = new Browser();
        b.Get("Company/" + page);
        Assert.EndsWith("/Home.aspx", b.Url);
    }

    // A post-back from a browser with no session (never logged in, or expired) is sent home before the page acts on it.
    [Theory]
    [InlineData("Tender_Details.aspx", "grvTenderDetails", "Delete$0"), InlineData("Tenders.aspx", "lbtnNext", ""),
     InlineData("BiddingStatus.aspx", "lbtnStatus", ""), InlineData("ChangePassword.aspx", "btnCP", ""), InlineData("CompanyProfile.aspx", "btnEdit", ""),
     InlineData("SearchTender.aspx?Title=O", "grvTitle", "Page$2"), InlineData("DatewiseTenders.aspx?Udate=2026-11-02", "grvDate", "Page$2")]
    public void PostbackWithoutSessionSendsHome(string page, string control, string argument)
    {
        var b = Browser.LoggedIn();
        b.Get(page);
        // The bidder links only exist after the bidders are listed.
        if (page == "BiddingStatus.aspx") b.Click("lbtnBidders");
        // Copies the logged-in page, with its form fields and view state, into a browser with no
        // cookies, so the post differs only in lacking the session.
        var visitor = new Browser { Url = b.Url, Html = b.Html };
        visitor.Post(control, argument);
        Assert.EndsWith("/Home.aspx", visitor.Url);
    }

    [Theory]
    [InlineData("Add Tender", "/Company/Tender_Details.aspx"), InlineData("Select Bidder", "/Company/BiddingStatus.aspx")]
    public void HomepageChoiceOpensItsPage(string choice, string page)
    {
        var b = Browser.LoggedIn();
        // A null id sets no event target, so the post carries only the changed radio selection.
        b.Click(null, ("rbl", choice));
        Assert.EndsWith(page, b.Url);
    }

    [Theory]
    [InlineData("Aboutus", "About us"), InlineData("Contactus", "Contact us"), InlineData("FAQ", "FAQ")]
    public void InfoPagesOpen(string page, string title)
    {
        var b = Browser.LoggedIn();
        b.Get(page + ".aspx");
        Assert.Contains("<h2>" + title + "</h2>", b.Html);
    }
}
