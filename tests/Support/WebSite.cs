using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The back-office web site 005 served for the tests, as start.sh serves it: a fresh
    /// iMenuDeveloper (schema + defaults + seed) on the SQL Server stand-in, and the site folder
    /// behind nginx and fastcgi-mono-server4 (serve-aspnet.sh) on a free port of 127.0.0.1.
    /// The site folder is a temporary copy of 005_melvaTorManagementWeb/src (links to its files,
    /// App_Data copied, empty UserFiles/ and Logs/) whose web.config points at this run's database.
    /// One site serves every test class in the collection "WebSite":
    ///   [Collection("WebSite")] public class AreaPageTests { public AreaPageTests(WebSite site) … }
    ///   var browser = site.SignIn();                      // the seeded administrator admin/admin
    ///   var page = browser.Get("Area.aspx").Click("ibtnAdd").Set("txtName", "大厅").Click("lbtnSave");
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        public TestSqlServer Sql { get; private set; }
        public string BaseUrl { get; private set; }
        public string SiteFolder { get; private set; }
        readonly string runFolder;
        readonly Process server;

        public WebSite()
        {
            Sql = TestSqlServer.Start("iMenuDeveloper=004_telveDor/sql/iMenuDeveloper.sql",
                "iMenuDeveloper=006_iMenuWcfService/sql/defaults.sql", "iMenuDeveloper=004_telveDor/sql/seed.sql");
            string root = TestSqlServer.RepositoryRoot, source = Path.Combine(root, "005_melvaTorManagementWeb", "src");
            runFolder = Path.Combine(Path.GetTempPath(), "website-" + Guid.NewGuid().ToString("N"));
            SiteFolder = Path.Combine(runFolder, "site");
            Directory.CreateDirectory(SiteFolder);
            foreach (var entry in Directory.GetFileSystemEntries(source))
            {
                string name = Path.GetFileName(entry);
                if (name == "web.config" || name == "UserFiles" || name == "Logs" || name == "App_Data") continue;
                Run("ln", "-s", entry, Path.Combine(SiteFolder, name));
            }
            Run("cp", "-r", Path.Combine(source, "App_Data"), SiteFolder);
            Directory.CreateDirectory(Path.Combine(SiteFolder, "UserFiles"));
            Directory.CreateDirectory(Path.Combine(SiteFolder, "Logs"));
            string config = File.ReadAllText(Path.Combine(source, "web.config"));
            config = Regex.Replace(config, "Data Source=127\\.0\\.0\\.1,\\d+", "Data Source=127.0.0.1," + Sql.Port);
            File.WriteAllText(Path.Combine(SiteFolder, "web.config"), config);
            // The captcha's code stays in the session: this page of the tests' own copy shows it, as a person reads the image.
            File.WriteAllText(Path.Combine(SiteFolder, "TestCheckCode.aspx"), "<%@ Page Language=\"C#\" %><%= Session[\"CheckCode\"] %>");

            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            var start = new ProcessStartInfo("bash", Quote(Path.Combine(root, "serve-aspnet.sh")) + " " + Quote(SiteFolder) + " " + port + " " + Quote(Path.Combine(runFolder, "run")))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            server = Process.Start(start);
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            var until = DateTime.Now.AddMinutes(3);
            while (true)
            {
                try { if (NewBrowser().Get("Cloud.aspx").Status == 200) break; }
                catch (WebException) { }
                if (server.HasExited || DateTime.Now > until)
                {
                    Dispose();
                    throw new InvalidOperationException("the web site did not start on " + BaseUrl);
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>A port of 127.0.0.1 that is free now.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A browser with no session yet.</summary>
        public WebBrowser NewBrowser() { return new WebBrowser(BaseUrl); }

        /// <summary>A browser signed in on Cloud.aspx (captcha read by TestCheckCode.aspx); fails if the sign-in does.</summary>
        public WebBrowser SignIn(string workNo = "admin", string password = "admin")
        {
            var browser = NewBrowser();
            var page = browser.SignIn(workNo, password);
            Assert.True(page.Url.EndsWith("/Default.aspx"), "sign-in did not reach Default.aspx: " + page.Alerts.FirstOrDefault() + page.Text);
            return browser;
        }

        static string Quote(string s) { return "'" + s.Replace("'", "'\\''") + "'"; }

        static void Run(string file, params string[] args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, string.Join(" ", args.Select(Quote))) { UseShellExecute = false }))
                p.WaitForExit();
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited)
            {
                Run("kill", "-TERM", server.Id.ToString());
                server.WaitForExit(10000);
            }
            Sql.Dispose();
            try { Directory.Delete(runFolder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }

    [CollectionDefinition("WebSite")]
    public class WebSiteCollection : ICollectionFixture<WebSite> { }

    /// <summary>A browser session: keeps cookies, follows redirects.</summary>
    public sealed class WebBrowser
    {
        // Mono's browser capabilities report cookie support for this agent.
        const string UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
        public CookieContainer Cookies { get; private set; }
        public string BaseUrl { get; private set; }

        public WebBrowser(string baseUrl)
        {
            BaseUrl = baseUrl;
            Cookies = new CookieContainer();
        }

        /// <summary>Signs in on Cloud.aspx and returns the page reached (Default.aspx on success).</summary>
        public WebPage SignIn(string workNo, string password, string captcha = null)
        {
            var page = Get("Cloud.aspx");
            Get("ValidateCode.aspx");
            return page.Set("txtName", workNo).Set("txtPwd", password).Set("txtYz", captcha ?? Get("TestCheckCode.aspx").Html.Trim()).Click("imgBtnLogin");
        }

        public WebPage Get(string url) { return Send(url, "GET", null, null); }

        /// <summary>
        /// Posts a JSON body (as the Ajax stand-in's script and ASP.NET page methods do) and returns
        /// the answer's text, e.g. PostJson(page.AjaxUrl("RolePage", "UpdateModuleRight"), "[true,\"…\"]") → {"value":true,"error":null}.
        /// </summary>
        public string PostJson(string url, string json)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(BaseUrl), url));
            request.Method = "POST";
            request.CookieContainer = Cookies;
            request.UserAgent = UserAgent;
            request.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(json);
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException e)
            {
                if (e.Response == null) throw;
                using (var reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    throw new InvalidOperationException("HTTP error from " + url + ": " + reader.ReadToEnd());
            }
        }

        /// <summary>Sends a request (url relative to the site or to a page); the body is form data or multipart when files are given.</summary>
        public WebPage Send(string url, string method, List<KeyValuePair<string, string>> fields, Dictionary<string, KeyValuePair<string, byte[]>> files)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(BaseUrl), url));
            request.Method = method;
            request.CookieContainer = Cookies;
            request.UserAgent = UserAgent;
            request.AllowAutoRedirect = true;
            request.Timeout = 300000;
            if (method == "POST")
            {
                byte[] body;
                if (files == null || files.Count == 0)
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                    body = Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value ?? ""))));
                }
                else
                {
                    string boundary = "----" + Guid.NewGuid().ToString("N");
                    request.ContentType = "multipart/form-data; boundary=" + boundary;
                    var stream = new MemoryStream();
                    Action<string> write = s => { var b = Encoding.UTF8.GetBytes(s); stream.Write(b, 0, b.Length); };
                    foreach (var f in fields)
                        write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                    foreach (var f in files)
                    {
                        write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"; filename=\"" + f.Value.Key + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                        stream.Write(f.Value.Value, 0, f.Value.Value.Length);
                        write("\r\n");
                    }
                    write("--" + boundary + "--\r\n");
                    body = stream.ToArray();
                }
                request.ContentLength = body.Length;
                using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e)
            {
                if (e.Response == null) throw;
                response = (HttpWebResponse)e.Response;
            }
            string html, uri = response.ResponseUri.ToString();
            int status = (int)response.StatusCode;
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                html = reader.ReadToEnd();
            var page = new WebPage(this, uri, status, html);
            if (page.Status >= 500)
            {
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "website-last-error.html"), html);
                throw new InvalidOperationException("HTTP " + page.Status + " from " + page.Url + ": "
                    + string.Join("\n", page.Text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).SkipWhile(l => !l.StartsWith("Error")).Take(24)));
            }
            return page;
        }
    }

    /// <summary>
    /// A page as the browser got it, with its form's fields at their rendered values (hidden fields
    /// such as __VIEWSTATE and __EVENTVALIDATION, text, checked boxes, selected options; disabled
    /// fields are left out, as a browser does). Set/Check/Select/Attach change values; Click (a submit
    /// or image button) and PostBack (a __doPostBack target) send the form and return the next page.
    /// </summary>
    public sealed class WebPage
    {
        readonly WebBrowser browser;
        public string Url { get; private set; }
        public int Status { get; private set; }
        public string Html { get; private set; }
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>();
        readonly Dictionary<string, string> options = new Dictionary<string, string>();

        static readonly Regex TagRx = new Regex(@"<(input|select|textarea)\b([^>]*)>", RegexOptions.IgnoreCase);
        static readonly Regex AttrRx = new Regex(@"([\w:$-]+)\s*=\s*(?:""([^""]*)""|'([^']*)')|([\w-]+)", RegexOptions.IgnoreCase);

        public WebPage(WebBrowser browser, string url, int status, string html)
        {
            this.browser = browser;
            Url = url;
            Status = status;
            Html = html;
            foreach (Match m in TagRx.Matches(html))
            {
                var a = Attributes(m.Groups[2].Value);
                string name;
                if (!a.TryGetValue("name", out name) || a.ContainsKey("disabled")) continue;
                string tag = m.Groups[1].Value.ToLower(), type = a.ContainsKey("type") ? a["type"].ToLower() : "text";
                if (tag == "textarea")
                {
                    int end = html.IndexOf("</textarea>", m.Index + m.Length, StringComparison.OrdinalIgnoreCase);
                    fields.Add(Pair(name, HttpUtility.HtmlDecode(html.Substring(m.Index + m.Length, end - m.Index - m.Length))));
                }
                else if (tag == "select")
                {
                    int end = html.IndexOf("</select>", m.Index, StringComparison.OrdinalIgnoreCase);
                    string inner = html.Substring(m.Index + m.Length, end - m.Index - m.Length), first = null, selected = null;
                    foreach (Match o in Regex.Matches(inner, @"<option\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase))
                    {
                        var oa = Attributes(o.Groups[1].Value);
                        string value = oa.ContainsKey("value") ? oa["value"] : HttpUtility.HtmlDecode(o.Groups[2].Value.Trim());
                        options[name + "\n" + HttpUtility.HtmlDecode(o.Groups[2].Value.Trim())] = value;
                        if (first == null) first = value;
                        if (oa.ContainsKey("selected") && selected == null) selected = value;
                    }
                    if ((selected ?? first) != null) fields.Add(Pair(name, selected ?? first));
                }
                else if (type == "checkbox" || type == "radio")
                {
                    if (type == "radio" && a.ContainsKey("checked")) fields.RemoveAll(f => f.Key == name); // a browser keeps the last checked radio of a group
                    if (a.ContainsKey("checked")) fields.Add(Pair(name, a.ContainsKey("value") ? a["value"] : "on"));
                }
                else if (type != "submit" && type != "image" && type != "button" && type != "file" && type != "reset")
                    fields.Add(Pair(name, a.ContainsKey("value") ? a["value"] : ""));
            }
        }

        static KeyValuePair<string, string> Pair(string k, string v) { return new KeyValuePair<string, string>(k, v); }

        static Dictionary<string, string> Attributes(string text)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match a in AttrRx.Matches(text))
            {
                if (a.Groups[4].Success) result[a.Groups[4].Value] = "";
                else result[a.Groups[1].Value] = HttpUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Value);
            }
            return result;
        }

        /// <summary>The page's text without tags (to look for listed records).</summary>
        public string Text
        {
            get { return HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, @"<(script|style)\b.*?</\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " ")); }
        }

        /// <summary>The messages of the alert('…') scripts the page registered.</summary>
        public List<string> Alerts
        {
            get
            {
                return Regex.Matches(Html, @"alert\('((?:[^'\\]|\\.)*)'\)").Cast<Match>()
                    .Select(m => Regex.Unescape(m.Groups[1].Value)).ToList();
            }
        }

        /// <summary>The URL of an Ajax method of the page class name (the script that RegisterTypeForAjax wrote), with ?m=method.</summary>
        public string AjaxUrl(string className, string method)
        {
            var m = Regex.Match(Html, "var " + Regex.Escape(className) + @" = \{.*?url: '([^']*)'", RegexOptions.Singleline);
            if (!m.Success) throw new InvalidOperationException("no Ajax script for " + className + " in " + Url);
            return m.Groups[1].Value + "?m=" + method;
        }

        /// <summary>The current value of a form field (null when the form does not send it).</summary>
        public string Value(string name)
        {
            var f = fields.FirstOrDefault(x => x.Key == name);
            return f.Key == null ? null : f.Value;
        }

        /// <summary>The names of the page's form controls whose name is id or ends with $id, in page order.</summary>
        public List<string> Names(string id)
        {
            return TagRx.Matches(Html).Cast<Match>().Select(m => Attributes(m.Groups[2].Value))
                .Where(a => a.ContainsKey("name") && (a["name"] == id || a["name"].EndsWith("$" + id)))
                .Select(a => a["name"]).Distinct().ToList();
        }

        /// <summary>The name of the control id in the table row (tr) that shows text, e.g. a row's edit button.</summary>
        public string InRow(string text, string id)
        {
            foreach (Match row in Regex.Matches(Html, @"<tr\b.*?</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                if (HttpUtility.HtmlDecode(row.Value).IndexOf(text, StringComparison.Ordinal) < 0) continue;
                var name = new WebPage(browser, Url, Status, row.Value).Names(id).FirstOrDefault();
                if (name != null) return name;
            }
            throw new InvalidOperationException("no row with '" + text + "' and control " + id + " in " + Url + ":\n" + Text);
        }

        /// <summary>Sets a field (text, hidden, password, textarea, selected value).</summary>
        public WebPage Set(string name, string value)
        {
            fields.RemoveAll(f => f.Key == name);
            fields.Add(Pair(name, value));
            return this;
        }

        /// <summary>Selects the option of a drop-down list or list box by its shown text.</summary>
        public WebPage Select(string name, string optionText)
        {
            string value;
            if (!options.TryGetValue(name + "\n" + optionText, out value))
                throw new InvalidOperationException("no option '" + optionText + "' in " + name);
            return Set(name, value);
        }

        /// <summary>Checks or clears a check box, or checks a radio button of a group (with its value).</summary>
        public WebPage Check(string name, bool on = true, string value = "on")
        {
            fields.RemoveAll(f => f.Key == name);
            if (on) fields.Add(Pair(name, value));
            return this;
        }

        /// <summary>Attaches a file to a file input (the form is then sent as multipart).</summary>
        public WebPage Attach(string name, string fileName, byte[] content)
        {
            files[name] = new KeyValuePair<string, byte[]>(fileName, content);
            return this;
        }

        /// <summary>Clicks a submit button or an image button (name as in the page).</summary>
        public WebPage Click(string name)
        {
            bool image = Regex.IsMatch(Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(name) + "\"|<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*type=\"image\"");
            var form = fields.Where(f => f.Key != "__EVENTTARGET" && f.Key != "__EVENTARGUMENT").ToList();
            if (image) { form.Add(Pair(name + ".x", "5")); form.Add(Pair(name + ".y", "5")); }
            else
            {
                var button = TagRx.Matches(Html).Cast<Match>().Select(m => Attributes(m.Groups[2].Value))
                    .FirstOrDefault(a => a.ContainsKey("name") && a["name"] == name);
                if (button == null) throw new InvalidOperationException("no button " + name + " in " + Url + ":\n" + Text);
                form.Add(Pair(name, button.ContainsKey("value") ? button["value"] : ""));
            }
            return Submit(form);
        }

        /// <summary>Posts back as __doPostBack(target, argument) does (link buttons, pagers, auto-postback lists).</summary>
        public WebPage PostBack(string target, string argument = "")
        {
            var form = fields.Where(f => f.Key != "__EVENTTARGET" && f.Key != "__EVENTARGUMENT").ToList();
            form.Add(Pair("__EVENTTARGET", target));
            form.Add(Pair("__EVENTARGUMENT", argument));
            return Submit(form);
        }

        WebPage Submit(List<KeyValuePair<string, string>> form)
        {
            var action = Regex.Match(Html, @"<form\b[^>]*\baction=""([^""]*)""", RegexOptions.IgnoreCase);
            string url = new Uri(new Uri(Url), action.Success ? HttpUtility.HtmlDecode(action.Groups[1].Value) : Url).ToString();
            return browser.Send(url, "POST", form, files);
        }
    }
}
