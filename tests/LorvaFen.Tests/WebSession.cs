using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace LorvaFen.Tests
{
    // A browser's part in a Web Forms conversation: GET a page, then post its form back with the
    // hidden fields, the fields as they stand, the typed values and the clicked control.
    public class WebSession
    {
        public static readonly string Base = Environment.GetEnvironmentVariable("LORVAFEN_URL") ?? "http://127.0.0.1:8180/";
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        private readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        public string Url { get; private set; }
        public string Html { get; private set; }
        public HtmlDocument Doc { get; private set; }

        public static WebSession LoginAs(string user, string password)
        {
            return new WebSession().Get("login.aspx").Set("txtUserId", user).Set("txtPassword", password).Click("btnOk");
        }

        public WebSession Get(string page)
        {
            return Load(client.GetAsync(Base + page).Result);
        }

        // Types a value into the field whose control ID is id.
        public WebSession Set(string id, string value)
        {
            typed[Field(id).GetAttributeValue("name", "")] = value;
            return this;
        }

        // Clicks a submit button or image button.
        public WebSession Click(string id)
        {
            HtmlNode b = Field(id);
            string name = b.GetAttributeValue("name", "");
            var form = Form();
            if (b.GetAttributeValue("type", "") == "image") { form[name + ".x"] = "1"; form[name + ".y"] = "1"; }
            else form[name] = WebUtility.HtmlDecode(b.GetAttributeValue("value", ""));
            return Post(form);
        }

        // Raises a postback as a LinkButton or an AutoPostBack control does.
        public WebSession PostBack(string id, string argument = "")
        {
            HtmlNode c = Element(id);
            string target = c.GetAttributeValue("name", null);
            if (target == null)
                target = Regex.Match(WebUtility.HtmlDecode(c.GetAttributeValue("href", "")), @"__doPostBack\('([^']*)'").Groups[1].Value;
            if (target == "")
                target = Regex.Match(WebUtility.HtmlDecode(c.OuterHtml), @"__doPostBack\('([^']*)'").Groups[1].Value;
            if (target == "") target = c.Id.Replace('_', '$'); // a GridView: its pager and sort links name it
            var form = Form();
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            return Post(form);
        }

        // The text of the element whose control ID is id.
        public string Text(string id)
        {
            return WebUtility.HtmlDecode(Element(id).InnerText).Trim();
        }

        public string Value(string id)
        {
            return FieldValue(Element(id));
        }

        // The rows of the table whose control ID is id, as cell texts.
        public List<string[]> Rows(string id)
        {
            return Element(id).SelectNodes(".//tr").Select(r => (r.SelectNodes("./td|./th") ?? Enumerable.Empty<HtmlNode>())
                .Select(c => WebUtility.HtmlDecode(c.InnerText).Trim()).ToArray()).ToList();
        }

        // A name that no other test uses.
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // The data rows of the table the report viewer shows for a DataSet table, as cell texts.
        public string[][] Report(string table)
        {
            var rows = Doc.DocumentNode.SelectNodes("//table[@data-table='" + table + "']//tr[td]");
            return rows == null ? new string[0][] : rows.Select(r => r.SelectNodes("./td").Select(c => WebUtility.HtmlDecode(c.InnerText)).ToArray()).ToArray();
        }

        // Whether the popup panel whose control ID is id is shown.
        public bool Shown(string id)
        {
            return !Element(id).GetAttributeValue("style", "").Contains("display:none");
        }

        public bool Has(string id)
        {
            return Find(id) != null;
        }

        public string PageMethod(string page, string method, string json)
        {
            var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
            return client.PostAsync(Base + page + "/" + method, content).Result.Content.ReadAsStringAsync().Result;
        }

        private HtmlNode Find(string id)
        {
            return Doc.DocumentNode.Descendants().FirstOrDefault(n => n.Id == id || n.Id.EndsWith("_" + id));
        }

        private HtmlNode Element(string id)
        {
            HtmlNode n = Find(id);
            if (n == null) throw new InvalidOperationException("No control " + id + " on " + Url);
            return n;
        }

        private HtmlNode Field(string id)
        {
            HtmlNode n = Doc.DocumentNode.Descendants().FirstOrDefault(x => x.GetAttributeValue("name", null) is string s && (s == id || s.EndsWith("$" + id)));
            return n ?? Element(id);
        }

        private Dictionary<string, string> Form()
        {
            var form = new Dictionary<string, string>();
            foreach (HtmlNode f in Doc.DocumentNode.Descendants().Where(n => n.Name == "input" || n.Name == "select" || n.Name == "textarea"))
            {
                string name = f.GetAttributeValue("name", null);
                string type = f.GetAttributeValue("type", "text").ToLower();
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file") continue;
                if ((type == "checkbox" || type == "radio") && !f.Attributes.Contains("checked")) continue;
                if (f.Name == "select" && f.SelectSingleNode(".//option") == null) continue;
                form[name] = f.Name == "input" && (type == "checkbox" || type == "radio") && !f.Attributes.Contains("value") ? "on" : FieldValue(f);
            }
            foreach (var t in typed) form[t.Key] = t.Value;
            typed.Clear();
            return form;
        }

        private static string FieldValue(HtmlNode f)
        {
            if (f.Name == "select")
            {
                HtmlNode o = f.SelectSingleNode(".//option[@selected]") ?? f.SelectSingleNode(".//option");
                return o == null ? "" : WebUtility.HtmlDecode(o.GetAttributeValue("value", ""));
            }
            return f.Name == "textarea" ? WebUtility.HtmlDecode(f.InnerText) : WebUtility.HtmlDecode(f.GetAttributeValue("value", ""));
        }

        private WebSession Post(Dictionary<string, string> form)
        {
            string action = WebUtility.HtmlDecode(Doc.DocumentNode.SelectSingleNode("//form").GetAttributeValue("action", ""));
            // Encoded by hand: FormUrlEncodedContent refuses a value over 65519 characters, as a
            // view state holding a page's list table soon is.
            string body = string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            return Load(client.PostAsync(new Uri(new Uri(Url), action), new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result);
        }

        private WebSession Load(HttpResponseMessage r)
        {
            Url = r.RequestMessage.RequestUri.ToString();
            Html = r.Content.ReadAsStringAsync().Result;
            Doc = new HtmlDocument();
            Doc.LoadHtml(Html);
            return this;
        }
    }
}
