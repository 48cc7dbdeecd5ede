/*
 * Checks the company profile page. The edit form opens with the shown values chosen, state changes
 * refill the cities, and cancel discards edits. Update saves the fields and an optional image, two
 * profiles uploading the same file name keep separate images, and password change succeeds only
 * with the right old password.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ProfileTests
{
    // Opens the edit form; gives what the profile showed as gender and head quarter.
    static (Browser, string, string) Edit()
    {
        var b = Browser.LoggedIn();
        b.Get("CompanyProfile.aspx");
        Assert.Contains("Company Name: Acme Builders", b.Html);
        // Captures the single word shown in each label.
        string gender = Regex.Match(b.Html, @"lblGender"">(\w+)<").Groups[1].Value, hq = Regex.Match(b.Html, @"lblHQ"">(\w+)<").Groups[1].Value;
        b.Click("btnEdit");
        return (b, gender, hq);
    }

    [Fact]
    public void EditOpensChosenRefillsCitiesAndCancels()
    {
        var (b, gender, hq) = Edit();
        var f = b.Fields();
        foreach (var (field, value) in new[] { ("rblGender", gender), ("ddlState", "1"), ("ddlCity", "2"), ("ddlHQ", hq) })
            Assert.Equal(value, f[b.Name(field)]);
        // Posting back from the state list refills the city list for state 2.
        b.Click("ddlState", ("ddlState", "2"));
        Assert.Contains(">Ahmedabad</option>", b.Html);
        // The typed first name is dropped, and the profile shows the saved name.
        b.Click("btnCancel", ("txtFname", "Changed"));
        Assert.EndsWith("/Company/CompanyProfile.aspx", b.Url);
        Assert.Contains("Name: Asha Patil", b.Html);
    }

    [Theory]
    [InlineData(null), InlineData("test-user.jpg"), InlineData("test-user.png")]
    public void UpdateSavesProfile(string file)
    {
        var (b, _, _) = Edit();
        // With no file or a .png, the current image tag must survive unchanged; only a .jpg must
        // become the new src ending in its name.
        var image = file?.EndsWith(".jpg") != true ? Regex.Escape(Regex.Match(b.Html, @"src=""\.\./UserImage/[^""]*""").Value) : @"src=""\.\./UserImage/[^""]*" + file + "\"";
        // The mobile number encodes the case: null gives "98", and both thirteen-character file
        // names give "9813".
        b.Post("btnUpdate", "", [("txtMobileno", "98" + file?.Length), ("rblGender", "Male"), ("ddlHQ", "Kolkata")], file == null ? null : [("fuImage", file)]);
        Assert.Contains("Profile Updated Successfully", b.Html);
        Assert.Contains("Mobile No: 98" + file?.Length, b.Html);
        Assert.Contains(">Male</span>", b.Html);
        Assert.Contains(">Kolkata</span>", b.Html);
        Assert.Matches(image, b.Html);
    }

    [Fact]
    public void SameImageNameKeepsEachProfilesOwn()
    {
        // Select is lazy, so both logins and uploads run when Distinct enumerates the images.
        var images = new[] { "acme", "volt" }.Select(name =>
        {
            var b = Browser.LoggedIn(name + "@tender.example", name + "123");
            b.Get("CompanyProfile.aspx");
            b.Click("btnEdit");
            b.Post("btnUpdate", "", files: [("fuImage", "test-same.jpg")]);
            Assert.Contains("Profile Updated Successfully", b.Html);
            return Regex.Match(b.Html, @"src=""[^""]*test-same\.jpg""").Value;
        });
        Assert.Equal(2, images.Distinct().Count());
    }

    [Fact]
    public void ChangePasswordWithRightOldOne()
    {
        // Uses a separate account, so changing its password leaves the other tests' logins intact.
        var b = Browser.LoggedIn("paper@tender.example", "paper123");
        b.Get("ChangePassword.aspx");
        b.Click("btnCP", ("txtOldpwd", "paper123"), ("txtNewpwd", "paper456"), ("txtConfipwd", "paper456"));
        Assert.Contains("Password Successfully Changed", b.Html);
        Assert.EndsWith("/Company/Company_Homepage.aspx", Browser.LoggedIn("paper@tender.example", "paper456").Url);
    }

    [Fact]
    public void ChangePasswordWithWrongOldOneAndClear()
    {
        var b = Browser.LoggedIn("volt@tender.example", "volt123");
        b.Get("ChangePassword.aspx");
        b.Click("btnCP", ("txtOldpwd", "wrong"), ("txtNewpwd", "new1"), ("txtConfipwd", "new1"));
        Assert.Contains("Password not Changed", b.Html);
        Assert.EndsWith("/Company/Company_Homepage.aspx", Browser.LoggedIn("volt@tender.example", "volt123").Url);
        // btnCP1 clears the form and keeps the page open.
        b.Click("btnCP1", ("txtOldpwd", "typed"));
        Assert.Contains("Change Password</h2>", b.Html);
    }
}
