using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// The site started with the README's start script on free loopback ports, stopped by process id.
/// </summary>
public sealed class Site : IDisposable
{
    private readonly Process process;
    private readonly string url;

    public Site()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        int port = FreePort();
        url = "http://127.0.0.1:" + port + "/Default.aspx";
        ProcessStartInfo start = new ProcessStartInfo("bash", "start.sh");
        start.WorkingDirectory = root;
        start.UseShellExecute = false;
        start.EnvironmentVariables["PORT"] = port.ToString();
        start.EnvironmentVariables["FASTCGI_PORT"] = FreePort().ToString();
        process = Process.Start(start);
        for (DateTime end = DateTime.Now.AddMinutes(3); ; )
        {
            try
            {
                new Browser(url);
                return;
            }
            catch (WebException)
            {
                if (DateTime.Now > end || process.HasExited)
                {
                    Dispose();
                    throw;
                }
                System.Threading.Thread.Sleep(500);
            }
        }
    }

    /// <summary>
    /// A new visitor of the start page, with a session of its own.
    /// </summary>
    public Browser Open()
    {
        return new Browser(url);
    }

    public void Dispose()
    {
        if (!process.HasExited)
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// Drives the start page as a browser does: keeps the session cookie and posts the form of the
/// last page back with its hidden fields.
/// </summary>
public sealed class Browser
{
    private readonly CookieContainer cookies = new CookieContainer();
    private readonly string url;
    private string page;
    private HttpStatusCode status;

    public Browser(string url)
    {
        this.url = url;
        Send(null);
        if (status != HttpStatusCode.OK)
            throw new WebException("The start page answered " + status);
    }

    public string Page
    {
        get { return page; }
    }

    public HttpStatusCode Status
    {
        get { return status; }
    }

    /// <summary>
    /// Loads the start page again in the same session.
    /// </summary>
    public void Reload()
    {
        Send(null);
    }

    /// <summary>
    /// Posts the form with the Save button, the given name and value pairs typed over its fields.
    /// </summary>
    public void Save(params string[] typed)
    {
        Dictionary<string, string> form = Fields();
        for (int i = 0; i < typed.Length; i += 2)
            form["pbiDetail$" + typed[i]] = typed[i + 1];
        form["pbiDetail$btnSavePBI"] = "Save";
        Post(form);
    }

    /// <summary>
    /// Clicks the link with this text in the pager, as its __doPostBack call does.
    /// </summary>
    public void Click(string pager, string text)
    {
        Match link = Regex.Match(Pager(pager), "__doPostBack\\('(\\w+)','(\\w+)'\\)\">" + text + "</a>");
        Xunit.Assert.True(link.Success, "no link " + text + " in " + pager);
        PostBack(link.Groups[1].Value, link.Groups[2].Value);
    }

    /// <summary>
    /// Chooses this page size in the pager's size list.
    /// </summary>
    public void ChooseSize(string pager, string size)
    {
        Match option = Regex.Match(Pager(pager), "<option value=\"(\\w+)\" \\w*>" + size + "</option>");
        Xunit.Assert.True(option.Success, "no size " + size + " in " + pager);
        PostBack(pager, option.Groups[1].Value);
    }

    /// <summary>
    /// The pager's page links as text: plain text in brackets, links as they read.
    /// </summary>
    public string PagerText(string pager)
    {
        List<string> parts = new List<string>();
        foreach (Match m in Regex.Matches(Pager(pager), "padding-right:3px;\">(<a [^>]*>)?([^<]*)"))
            parts.Add(m.Groups[1].Success ? m.Groups[2].Value : "[" + m.Groups[2].Value + "]");
        return string.Join(" ", parts.ToArray());
    }

    /// <summary>
    /// The HTML of the pager's panel.
    /// </summary>
    public string Pager(string pager)
    {
        return Regex.Match(page, "<div id=\"" + pager + "_pnlPager\">.*?</div>", RegexOptions.Singleline).Value;
    }

    /// <summary>
    /// The grid's rows, each cell as its text; check boxes read True or False.
    /// </summary>
    public List<string[]> Rows()
    {
        List<string[]> rows = new List<string[]>();
        string grid = Regex.Match(page, "id=\"grdItems\".*?</table>", RegexOptions.Singleline).Value;
        foreach (Match row in Regex.Matches(grid, "<tr>(.*?)</tr>", RegexOptions.Singleline))
        {
            MatchCollection cells = Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>");
            if (cells.Count == 0)
                continue;
            string[] values = new string[cells.Count];
            for (int i = 0; i < cells.Count; i++)
            {
                string cell = cells[i].Groups[1].Value;
                values[i] = cell.Contains("checkbox") ? cell.Contains("checked=\"checked\"").ToString() : WebUtility.HtmlDecode(cell);
            }
            rows.Add(values);
        }
        return rows;
    }

    /// <summary>
    /// What the form would post: text and hidden inputs, and each list's selected value.
    /// </summary>
    public Dictionary<string, string> Fields()
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input ([^>]*)>"))
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(input.Groups[1].Value, "(\\w+)=\"([^\"]*)\""))
                a[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            if (a["type"] == "hidden" || a["type"] == "text")
                form[a["name"]] = a.ContainsKey("value") ? a["value"] : string.Empty;
        }
        foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            Match selected = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!selected.Success)
                selected = Regex.Match(select.Value, "<option value=\"([^\"]*)\"");
            form[select.Groups[1].Value] = WebUtility.HtmlDecode(selected.Groups[1].Value);
        }
        return form;
    }

    private void PostBack(string target, string argument)
    {
        Xunit.Assert.True(page.Contains("__doPostBack = function"), "the page has no __doPostBack script");
        Dictionary<string, string> form = Fields();
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        Post(form);
    }

    private void Post(Dictionary<string, string> form)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> field in form)
            pairs.Add(Uri.EscapeDataString(field.Key) + "=" + Uri.EscapeDataString(field.Value));
        Send(string.Join("&", pairs.ToArray()));
    }

    private void Send(string body)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.CookieContainer = cookies;
        if (body != null)
        {
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (Stream stream = request.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);
        }
        HttpWebResponse response;
        try
        {
            response = (HttpWebResponse)request.GetResponse();
        }
        catch (WebException e)
        {
            if (e.Response == null)
                throw;
            response = (HttpWebResponse)e.Response;
        }
        using (response)
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            status = response.StatusCode;
            page = reader.ReadToEnd();
        }
    }
}
