/*
 * Drives the cancellation-details page over HTTP against the site that the Site fixture starts. It
 * checks the redirect when no hospital is set and that bill searches only return the bills of the
 * hospital kept in the session. It also checks the cancellation lookups and their messages, and
 * the page's chk script run under Node.
 */
using System.Diagnostics;
using Xunit;

public class CancellationDetailsTests : IClassFixture<Site>
{
    [Fact]
    public void SearchWithoutHospitalRedirectsHome()
    {
        var browser = new Browser();
        browser.Open("view_cancellation_details.aspx");
        browser.Search("P1");
        // The Browser does not follow redirects, so the 302 sent when the session holds no
        // hospital id stays visible here.
        Assert.Equal(302, (int)browser.Response.StatusCode);
        Assert.EndsWith("Home.aspx", browser.Response.Headers.Location.OriginalString);
    }

    [Fact]
    public void HomeKeepsHospitalAndPageFindsOnlyItsBills()
    {
        // The same patient P1 is searched under two hospitals, and each result must hold only its
        // own bill (B1 at 1, B3 at 2).
        string first = new Browser().AtHospital("1").Search("P1");
        Assert.Contains("<td>B1</td>", first);
        Assert.DoesNotContain("B3", first);
        string second = new Browser().AtHospital("2").Search("P1");
        Assert.Contains("<td>B3</td><td>2026-01-07</td><td>12:00</td><td>Dr Sen</td><td>300</td>", second);
        Assert.DoesNotContain("B1", second);
    }

    [Fact]
    public void SearchByPid()
    {
        var browser = new Browser().AtHospital("1");
        string found = browser.Search("P1");
        Assert.Contains("<td>Bill</td><td>Booked On</td><td>Appointment(Hr.)</td><td>Doctor</td><td>Fees</td>", found);
        Assert.Contains("<td>B1</td><td>2026-01-05</td><td>10:00</td><td>Dr Rao</td><td>250</td>", found);
        Assert.DoesNotContain("B2", found);
        string none = browser.Search("P9");
        Assert.Contains("No record found", none);
        Assert.DoesNotContain("<td>B1</td>", none);
        // P1 is searched first so the grid has rows; the P2 search then shows that the earlier
        // rows are not kept over the next postback.
        browser.Search("P1");
        string unjoined = browser.Search("P2");
        Assert.Contains("No Bill(s) Found", unjoined);
        Assert.DoesNotContain("<td>B1</td>", unjoined);
    }

    [Fact]
    public void ViewCancellation()
    {
        var browser = new Browser().AtHospital("1");
        string pending = browser.View("C1", "", "");
        Assert.Contains("Pending", pending);
        Assert.Contains("No Information Found", pending);
        Assert.Contains(">B1</span>", pending);
        string approved = browser.View("C2", "P3", "");
        Assert.Contains("Approved", approved);
        Assert.Contains(">350</span>", approved);
        // The three arguments are cancellation id, pid and bill number; a wrong pair gives one
        // message, no match another, and all three empty gives the alert.
        Assert.Contains("Sorry!!!No information found.", browser.View("", "P3", ""));
        Assert.Contains("No cancellation request found.", browser.View("C1", "P3", ""));
        Assert.Contains("No cancellation request found.", browser.View("C5", "", ""));
        string archived = browser.View("", "", "B7");
        Assert.Contains(">C4</span>", archived);
        Assert.Contains(">120</span>", archived);
        Assert.Contains("alert('Please Provide Atleast One Secification.')", browser.View("", "", ""));
    }

    [Fact]
    public void ChkStopsASearchWithAnEmptyPid()
    {
        // ajax.js is run with a fake alert and document in which every element holds 'x' except
        // txt_pid, so chk() first sees an empty pid and then 'P1'.
        var node = Process.Start(new ProcessStartInfo("node", new[] { "-e",
            "let alerts = 0, pid = ''; global.alert = () => alerts++;" +
            "global.document = { getElementById: id => ({ value: id == 'txt_pid' ? pid : 'x' }) };" +
            "eval(require('fs').readFileSync(process.argv[1], 'utf8'));" +
            "const empty = chk(); pid = 'P1'; console.log(empty, chk(), alerts);",
            Path.Combine(Site.Root, "src/TALMERA/Jsscript/ajax.js") }) { RedirectStandardOutput = true });
        // "false true 1" means the empty pid was refused with exactly one alert, and the filled
        // one passed without another.
        Assert.Equal("false true 1", node.StandardOutput.ReadToEnd().Trim());
    }

    [Fact]
    public void HospitalIdNotANumberShowsTheErrorInTheRedLabel()
    {
        string page = new Browser().AtHospital("x").Search("P1");
        // The id "x" cannot be parsed as a number, and the parse error's message must end up in
        // the lblerror span.
        Assert.Matches("<span id=\"lblerror\"[^>]*>Input string was not in a correct format", page);
    }
}
