/*
 * Adds, edits, updates, deletes and pages tenders on the tender details page as the second seeded
 * account. Most tests go through the Add helper, which fills the whole form and submits it, and
 * each test checks the grid afterwards.
 */
using System.Text.RegularExpressions;
using Xunit;

// As Volt Works, so that Acme's tenders and bids stay as the seed has them. The grid lists the newest first.
public class TenderDetailsTests
{
    /// <summary>
    /// Category and state are picked first by post-backs so that the subcategory and city lists
    /// hold the options posted below.
    /// </summary>
    static Browser Add(string title, string file = null)
    {
        var b = Browser.LoggedIn("volt@tender.example", "volt123");
        b.Get("Tender_Details.aspx");
        b.Click("ddlCategory", ("ddlCategory", "2"));
        Assert.Contains(">Wiring</option>", b.Html);
        b.Click("ddlState", ("ddlState", "1"));
        Assert.Contains(">Pune</option>", b.Html);
        b.Post("btnTender", "", [("txtTenderCode", "V9"), ("txtTitle", title), ("txtUploadDate", "2026-12-01"), ("txtDesc", "New"),
            ("txtMinimumCost", "1000"), ("ddlUser", "2"), ("ddlSubCategory", "3"), ("ddlCity", "2"), ("txtStartDate", "2026-12-02"),
            ("txtEndDate", "2026-12-30")], file == null ? null : [("fpImage", file)]);
        Assert.Contains("Tender Inserted", b.Html);
        Assert.Contains(">" + title + "</span>", b.Html);
        return b;
    }

    [Theory]
    [InlineData(null), InlineData("test-added.jpg")]
    public void AddTenderShowsItInGrid(string file)
    {
        // The title carries the file name, so a null file gives "Added ".
        var b = Add("Added " + file, file);
        if (file != null)
        {
            // a second tender whose image has the same name keeps its own file
            var images = Regex.Matches(Add("Same image name", file).Html, @"src=""\.\./(TenderImage/[^""]*" + file + ")\"").Select(m => m.Groups[1].Value);
            Assert.Equal(2, images.Distinct().Count());
            // Image paths are relative to the site root, one level above Company; a Url ending on
            // the file name shows the image was served rather than redirected.
            b.Get("../" + images.First());
            Assert.EndsWith(file, b.Url);
        }
    }

    [Fact]
    public void ClearEmptiesForm()
    {
        var b = Browser.LoggedIn("volt@tender.example", "volt123");
        b.Get("Tender_Details.aspx");
        b.Click("ddlCategory", ("ddlCategory", "2"), ("txtTitle", "Typed"));
        b.Click("btnTender1");
        var f = b.Fields();
        Assert.Equal("", f[b.Name("txtTitle")]);
        // Cleared lists return to their value 0 entry.
        Assert.Equal("0", f[b.Name("ddlCategory")]);
        Assert.Equal("0", f[b.Name("ddlSubCategory")]);
    }

    [Fact]
    public void EditOpensRowChosenAndRefillsLists()
    {
        var b = Add("To edit");
        // Row 0 is the newest tender, the one just added.
        b.Post("grvTenderDetails", "Edit$0");
        var f = b.Fields();
        foreach (var (list, value) in new[] { ("DropDownList1", "2"), ("DropDownList2", "2"), ("DropDownList3", "3"), ("DropDownList4", "1"), ("DropDownList5", "2") })
            Assert.Equal(value, f[b.Name(list)]);
        // Changing the edit row's state list refills its city list.
        b.Click("DropDownList4", ("DropDownList4", "2"));
        Assert.Contains(">Surat</option>", b.Html);
        b.Click("DropDownList2", ("DropDownList2", "3"));
        Assert.Contains(">Stationery</option>", b.Html);
    }

    [Fact]
    public void UpdateKeepsImageAndCancelCloses()
    {
        var b = Add("To update", "test-kept.jpg");
        var image = Regex.Match(b.Html, @"src=""[^""]*test-kept\.jpg""").Value;
        b.Post("grvTenderDetails", "Edit$0");
        // The row's update link has only a generated id, so its full name is given.
        b.Click("grvTenderDetails$ctl02$ctl00", ("TextBox2", "Updated title"), ("TextBox6", "2500"));
        Assert.Contains("Tender updated", b.Html);
        Assert.Contains(">Updated title</span>", b.Html);
        // The cost is shown with two decimals.
        Assert.Contains(">2500.00</span>", b.Html);
        Assert.Contains(image, b.Html);
        b.Post("grvTenderDetails", "Edit$0");
        // A .png upload on update leaves the image as it was.
        b.Post("grvTenderDetails$ctl02$ctl00", "", files: [("FileUpload1", "test-other.png")]);
        Assert.Contains(image, b.Html);
        b.Post("grvTenderDetails", "Edit$0");
        Assert.Contains("TextBox2", b.Html);
        b.Post("grvTenderDetails", "Cancel$0");
        // Cancel leaves edit mode, so the edit text boxes are gone.
        Assert.DoesNotContain("TextBox2", b.Html);
    }

    [Fact]
    public void DeleteRemovesTender()
    {
        var b = Add("To delete");
        b.Post("grvTenderDetails", "Delete$0");
        Assert.Contains("Tender deleted", b.Html);
        Assert.DoesNotContain(">To delete</span>", b.Html);
    }

    [Fact]
    public void SecondGridPage()
    {
        var b = Browser.LoggedIn("volt@tender.example", "volt123");
        b.Get("Tender_Details.aspx");
        b.Post("grvTenderDetails", "Page$2");
        // The current page number renders as a plain span and page 1 as a link.
        Assert.Contains("<span>2</span>", b.Html);
        Assert.Contains("Page$1", b.Html);
    }
}
