/*
 * Starts the site once for the whole test run through start.sh on a newly deleted temp database,
 * and waits until the cancellation page answers. The site's process tree is killed when the run
 * ends. Browser keeps one HttpClient per simulated user, so its default cookie handling holds that
 * user's ASP.NET session. Each post sends back the hidden fields of the last page read, with
 * chosen fields overridden.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs start.sh with data.sql on a new database for the whole test run.
public class Site : IDisposable
{
    public const string Url = "http://127.0.0.1:8080/";
    /// <summary>
    /// Climbs five folders from the test output folder to reach the folder that holds start.sh, src
    /// and tests.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
    readonly Process server;

    public Site()
    {
        string db = Path.Combine(Path.GetTempPath(), "site-tests.db");
        // Deleting the file first means every run starts on a new database rather than one left by
        // an earlier run.
        File.Delete(db);
        var start = new ProcessStartInfo(Path.Combine(Root, "start.sh"), Path.Combine(Root, "tests/SiteTests/data.sql"));
        start.Environment["DB"] = db;
        server = Process.Start(start);
        using var http = new HttpClient();
        for (int i = 0; ; i++)
        {
            try { http.GetAsync(Url + "view_cancellation_details.aspx").Result.EnsureSuccessStatusCode(); return; }
            catch (Exception) when (i < 240) { Thread.Sleep(500); }
        }
    }

    /// <summary>
    /// Kill(true) ends start.sh together with every process it started.
    /// </summary>
    public void Dispose() => server.Kill(true);
}

// One user's session: opens pages and posts their forms back with the hidden fields they carry.
public class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(Site.Url) };
    string page, html;
    public HttpResponseMessage Response;

    public string Open(string page)
    {
        this.page = page;
        Response = http.GetAsync(page).Result;
        return html = Response.Content.ReadAsStringAsync().Result;
    }

    public string Post(params string[] fields)
    {
        // Only hidden inputs written with name, id and value in this order are found; their values
        // are HTML-decoded so FormUrlEncodedContent encodes them once.
        var form = Regex.Matches(html, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        Response = http.PostAsync(page, new FormUrlEncodedContent(form)).Result;
        return html = Response.Content.ReadAsStringAsync().Result;
    }

    public Browser AtHospital(string hid)
    {
        Open("Home.aspx");
        Post("txt_hid", hid, "btn_go", "Go");
        // Auto-redirect is off, so the redirect from Home is followed by hand; the session cookie
        // carries the hospital id to the next page.
        Open(Response.Headers.Location.OriginalString);
        return this;
    }

    /// <summary>
    /// Image buttons post their click as name.x and name.y, which is how the page sees which button
    /// was pressed.
    /// </summary>
    public string Search(string pid) => Post("txt_pid", pid, "btn_search.x", "1", "btn_search.y", "1");

    public string View(string id, string pid, string billno) =>
        Post("txt_can_id", id, "txt_can_pid", pid, "txt_can_billno", billno, "btn_view_cancellation.x", "1", "btn_view_cancellation.y", "1");
}
