// Stand-in for Xamarin.Forms (not served here): what the text platform shows of a WebView's page and of a picture. The
// browser loads the page (GET), shows its text and links, and follows a link the user taps, with the WebView's
// navigation events; a picture made from data (a stream, a file of the device) shows its size and PNG title.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Xamarin.Forms.TextPlatform
{
    static class Browser
    {
        sealed class Loaded
        {
            public string Url;
            public List<string> Lines = new List<string>();
            public List<KeyValuePair<string, string>> Links = new List<KeyValuePair<string, string>>();
        }

        static readonly ConditionalWeakTable<WebView, Loaded> pages = new ConditionalWeakTable<WebView, Loaded>();
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        // The lines the view shows, its page loaded when its address changed.
        public static IEnumerable<string> Lines(WebView view) => Page(view)?.Lines ?? Enumerable.Empty<string>();

        // Follows the link with this text on one of the views; false if none has it.
        public static bool Follow(IEnumerable<WebView> views, string text)
        {
            foreach (var view in views)
            {
                var page = Page(view);
                var link = page?.Links.FirstOrDefault(l => string.Equals(l.Key, text?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? default;
                if (link.Value == null) continue;
                var url = new Uri(new Uri(page.Url), link.Value).AbsoluteUri;
                var going = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
                view.SendNavigating(going);
                if (!going.Cancel) view.Source = url;
                return true;
            }
            return false;
        }

        static Loaded Page(WebView view)
        {
            if (string.IsNullOrEmpty(view.Url)) return null;
            if (pages.TryGetValue(view, out var page) && page.Url == view.Url) return page;
            page = Load(view.Url, out var result);
            pages.AddOrUpdate(view, page);
            view.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, view.Source, view.Url, result));
            return page;
        }

        static Loaded Load(string url, out WebNavigationResult result)
        {
            var page = new Loaded { Url = url };
            string html;
            try { html = Task.Run(() => http.GetStringAsync(url)).GetAwaiter().GetResult(); }
            catch (Exception) { page.Lines.Add("(the page could not be loaded)"); result = WebNavigationResult.Failure; return page; }
            var body = Regex.Replace(html, @"(?is)<(head|script|style)\b.*?</\1>", "");
            body = Regex.Replace(body, @"(?is)<a\b[^>]*href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)</a>", m =>
            {
                var text = Text(m.Groups[2].Value);
                page.Links.Add(new KeyValuePair<string, string>(text, WebUtility.HtmlDecode(m.Groups[1].Value)));
                return "\u0001" + text + "\u0002";
            });
            body = Regex.Replace(body, @"(?i)<br\s*/?>|</?(p|div|h[1-6]|li|tr|ul|ol|table|form|section)\b[^>]*>", "\n");
            foreach (var line in body.Split('\n').Select(Text).Where(l => l.Length > 0))
                page.Lines.Add(line.Replace('\u0001', '[').Replace('\u0002', ']'));
            result = WebNavigationResult.Success;
            return page;
        }

        static string Text(string html) => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")), @"\s+", " ").Trim();
    }

    static class Pictures
    {
        // "(picture WxH: title)" for a PNG made from data; null for the app's own resources.
        public static string Describe(ImageSource source)
        {
            byte[] bytes = null;
            string name = null;
            try
            {
                if (source is StreamImageSource s && s.Stream != null)
                    using (var stream = s.Stream()) { var copy = new MemoryStream(); stream.CopyTo(copy); bytes = copy.ToArray(); }
                else if (source is FileImageSource f && !string.IsNullOrEmpty(f.File) && Path.IsPathRooted(f.File) && File.Exists(f.File))
                { bytes = File.ReadAllBytes(f.File); name = Path.GetFileName(f.File); }
            }
            catch (Exception) { }
            if (bytes == null) return null;
            var parts = new List<string>();
            if (name != null) parts.Add(name);
            string title = null;
            if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                parts.Add(BigEndian(bytes, 16) + "x" + BigEndian(bytes, 20));
                for (int at = 8; at + 8 <= bytes.Length;)
                {
                    int length = BigEndian(bytes, at);
                    var type = Encoding.ASCII.GetString(bytes, at + 4, 4);
                    if (type == "tEXt" && at + 8 + length <= bytes.Length)
                    {
                        var text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes, at + 8, length).Split('\0');
                        if (text.Length == 2 && (text[0] == "Title" || text[0] == "Description")) title = title ?? text[1];
                    }
                    at += 12 + length;
                }
            }
            return "(picture" + (parts.Count > 0 ? " " + string.Join(" ", parts) : "") + (title == null ? "" : ": " + title) + ")";
        }

        static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
    }
}
