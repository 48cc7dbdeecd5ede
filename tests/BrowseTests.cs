/*
 * Checks the tender browsing pages as a logged-in user. The full list is paged one tender at a
 * time, and title search and upload-date results are paged in their grids or report that none were
 * found.
 */
using Xunit;

public class BrowseTests
{
    [Fact]
    public void TendersOneAPageWithEnds()
    {
        var b = Browser.LoggedIn();
        b.Get("Tenders.aspx");
        Assert.Contains("Page:1", b.Html);
        Assert.Contains("Pune ring road repair (T001)", b.Html);
        b.Click("lbtnPrevious");
        Assert.Contains("This is First Record", b.Html);
        b.Click("lbtnNext");
        Assert.Contains("Office building (T002)", b.Html);
        b.Click("lbtnLast");
        // Reads the page number printed after Page: on the last page.
        var last = b.Html.Split("Page:")[1].Split('<')[0];
        b.Click("lbtnNext");
        Assert.Contains("This is Last record", b.Html);
        b.Click("lbtnPrevious");
        // Previous from the last page lands one page lower, for example Page:5 then Page:4.
        Assert.Contains("Page:" + (int.Parse(last) - 1) + "<", b.Html);
        b.Click("lbtnFirst");
        Assert.Contains("(T001)", b.Html);
    }

    [Theory]
    [InlineData("SearchTender.aspx?Title=O", "grvTitle", "Office building", "School road widening")]
    [InlineData("DatewiseTenders.aspx?Udate=2026-11-02", "grvDate", "Pune ring road repair", "Station wiring")]
    public void FoundTendersArePaged(string page, string grid, string first, string onSecondPage)
    {
        var b = Browser.LoggedIn();
        b.Get(page);
        Assert.Contains(first, b.Html);
        Assert.DoesNotContain(onSecondPage, b.Html);
        // Posting Page$2 as the grid's event argument is what a pager link sends.
        b.Post(grid, "Page$2");
        Assert.Contains(onSecondPage, b.Html);
        Assert.DoesNotContain(first, b.Html);
    }

    [Theory]
    [InlineData("SearchTender.aspx?Title=nothing+like+this"), InlineData("DatewiseTenders.aspx?Udate=2026-01-01")]
    public void NothingFound(string page)
    {
        var b = Browser.LoggedIn();
        b.Get(page);
        Assert.Contains("No tenders found", b.Html);
    }
}
