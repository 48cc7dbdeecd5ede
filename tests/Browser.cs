using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the running site as a browser would: keeps the cookies, follows redirects,
// and posts a page's form back with the fields it holds as the page stands.
public class Browser
{
    /// <summary>
    /// The cookie container keeps the session cookie, so a login lasts for later requests. Each
    /// Browser gets its own session.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };
    public string Url, Html;

    /// <summary>
    /// Logs in through the home page form as a real user would.
    /// </summary>
    public static Browser LoggedIn(string email = "acme@tender.example", string password = "acme123")
    {
        var b = new Browser();
        b.Get("Home.aspx");
        b.Click("btnLogin", ("txtEmailId", email), ("txtPassword", password));
        return b;
    }

    /// <summary>
    /// Paths resolve against the last page's URL, so after a redirect, relative names resolve in
    /// that folder.
    /// </summary>
    public string Get(string path) => Send(http.GetAsync(Url == null ? path : new Uri(new Uri(Url), path).ToString()).Result);

    string Send(HttpResponseMessage r)
    {
        // After redirects, RequestMessage holds the final URL.
        Url = r.RequestMessage.RequestUri.ToString();
        return Html = r.Content.ReadAsStringAsync().Result;
    }

    // The full name of the control whose name ends with id: an input, a list, or a postback link.
    public string Name(string id)
    {
        // Matches name="..." or a __doPostBack call, raw or HTML-encoded. The optional prefix
        // ending in $ lets a short id match a full unique name. The first match wins.
        var m = Regex.Match(Html, @"(?:name=""|__doPostBack\(&#39;|__doPostBack\(')((?:[^""'&]*\$)?" + Regex.Escape(id) + @")[""'&]");
        Assert.True(m.Success, id + " is not on " + Url);
        return m.Groups[1].Value;
    }

    public Dictionary<string, string> Fields()
    {
        var f = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<input\s[^>]*>"))
        {
            // A missing type counts as text, as in HTML. Buttons are sent only when clicked, and
            // files are sent separately.
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            if (name == null || type is "submit" or "button" or "image" or "file") continue;
            // Unchecked radios and checkboxes are not posted, just as in a browser.
            if (type is "radio" or "checkbox" && !m.Value.Contains("checked")) continue;
            f[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(Html, @"<select(\s[^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[2].Value, @"<option[^>]*>");
            // A list with no selected option posts its first option, as a browser does.
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) f[Attr(m.Groups[1].Value, "name")] = Attr(chosen.Value, "value");
        }
        foreach (Match m in Regex.Matches(Html, @"<textarea(\s[^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            f[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        return f;
    }

    static string Attr(string tag, string attr)
    {
        var m = Regex.Match(tag, @"\s" + attr + @"=""([^""]*)""");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    // Clicks a button or postback link (its id, or null for a list's own postback), with fields typed in
    // (named by id) and files chosen (id, file name).
    public string Click(string id, params (string id, string value)[] typed) => Post(id, "", typed, null);

    public string Post(string id, string argument, (string id, string value)[] typed = null, (string id, string file)[] files = null)
    {
        var f = Fields();
        foreach (var (field, value) in typed ?? []) f[Name(field)] = value;
        // A submit button posts as name=value. Links and lists post back through __EVENTTARGET and
        // __EVENTARGUMENT instead.
        if (id != null && Regex.IsMatch(Html, @"type=""submit""[^>]*name=""" + Regex.Escape(Name(id)) + @""""))
            f[Name(id)] = "x";
        else if (id != null)
            (f["__EVENTTARGET"], f["__EVENTARGUMENT"]) = (Name(id), argument);
        var form = new MultipartFormDataContent();
        foreach (var kv in f) form.Add(new StringContent(kv.Value), kv.Key);
        foreach (var (field, file) in files ?? [])
            form.Add(new ByteArrayContent(File.ReadAllBytes("../../../../src/TenderImage/road.jpg")), Name(field), file);
        // The form's action is HTML-encoded in the markup and resolved against the current URL.
        var action = Regex.Match(Html, @"<form method=""post"" action=""([^""]*)""").Groups[1].Value;
        return Send(http.PostAsync(new Uri(new Uri(Url), WebUtility.HtmlDecode(action)), form).Result);
    }
}
