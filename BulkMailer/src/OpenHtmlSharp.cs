/*
 * Turns an HTML source (a URL, a file path or markup text) into one self-contained HTML string.
 * LoadHtmlAsync parses the source with AngleSharp and removes meta tags, and optionally scripts.
 * It then makes link and CSS url() addresses absolute against a chosen base address. It can also
 * download linked stylesheets into <style> blocks and prune some of them. Finally it serializes
 * the document and can hand it to PreMailer to move CSS into style attributes. The helpers run
 * from LoadHtmlAsync in a fixed order and share ResolvePossibleUri and CssUrlRegex for every
 * address they rewrite.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html;
using PreMailer.Net;

namespace BulkMailer
{

    public class OpenHtmlSharp
    {
        /// <summary>
        /// Used for the main page download in FetchUrlAsync; stylesheet downloads go through a
        /// separate HttpClient created in EmbedExternalCssAsync.
        /// </summary>
        private readonly HttpClient _http;

        /// <summary>
        /// When no client is passed in, a new HttpClient is created for this instance.
        /// </summary>
        public OpenHtmlSharp(HttpClient httpClient = null)
        {
            _http = httpClient ?? new HttpClient();
        }

        /// <summary>
        /// The source is interpreted in a set order. When fromUrl is set, the source is downloaded.
        /// Otherwise text containing "&lt;html" or "&lt;!doctype" (case-insensitive) is taken as
        /// markup, an existing file path is read as UTF-8, and anything else is again treated as
        /// markup. Throws ArgumentException for an empty source or an unparsable URL and
        /// NotSupportedException for frameset pages. HTTP errors from the page download propagate.
        /// </summary>
        public async Task<string> LoadHtmlAsync(
            string source,
            bool fromUrl,
            bool discardScripts,
            bool inlineCss,
            bool cleanCss,
            int timeoutSeconds = 90)
        {
            if (string.IsNullOrEmpty(source))
                throw new ArgumentException("source empty", nameof(source));

            // A zero or negative timeout is raised to one second. The same token is passed to the
            // page download, the file-read task, parsing and stylesheet downloads, but not to
            // PreMailer.
            var cts = new CancellationTokenSource(TimeSpan.FromSeconds(Math.Max(1, timeoutSeconds)));
            Uri sourceUri = null;
            string rawHtml;

            if (fromUrl)
            {
                if (!Uri.TryCreate(source, UriKind.Absolute, out sourceUri))
                    throw new ArgumentException("Invalid URL", nameof(source));
                rawHtml = await FetchUrlAsync(sourceUri, cts.Token).ConfigureAwait(false);
            }
            else if (source.IndexOf("<html", StringComparison.OrdinalIgnoreCase) >= 0 ||
                     source.IndexOf("<!doctype", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                rawHtml = source;
            }
            else if (System.IO.File.Exists(source))
            {
                rawHtml = await Task.Run(() => System.IO.File.ReadAllText(source, Encoding.UTF8), cts.Token).ConfigureAwait(false);
                var full = System.IO.Path.GetFullPath(source);
                var fileUri = full.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? "file://" + full : "file:///" + full.Replace('\\', '/');
                sourceUri = new Uri(fileUri);
            }
            else
            {
                rawHtml = source;
            }

            // create a browsing context with default loader (disabled resources)
            var config = Configuration.Default.WithDefaultLoader();
            var context = BrowsingContext.New(config);
            // The markup is supplied as response content, so no page request is made here even
            // when the source was a URL.
            var document = await context.OpenAsync(req => req.Content(rawHtml), cts.Token).ConfigureAwait(false);

            // Only the doctype name is kept, so public and system identifiers are dropped. The
            // rebuilt declaration is prepended after serialization because the root element's
            // OuterHtml does not include it.
            string doctypeHtml = null;
            if (document.Doctype != null)
            {
                var name = document.Doctype.Name ?? "html";
                doctypeHtml = $"<!DOCTYPE {name}>";
            }

            // Precedence for the base address: an absolute <base href>, then the URL or file the
            // source came from, then an absolute canonical link. If none applies it stays null,
            // and the attribute and CSS rewriting steps then do nothing.
            Uri baseUri = null;
            var baseEl = document.QuerySelector("base[href]") as AngleSharp.Html.Dom.IHtmlBaseElement;
            if (baseEl != null && Uri.TryCreate(baseEl.Href, UriKind.Absolute, out var fromBase))
                baseUri = fromBase;
            else if (sourceUri != null)
                baseUri = sourceUri;
            else
            {
                var canonical = document.QuerySelector("link[rel='canonical'][href]") as AngleSharp.Html.Dom.IHtmlLinkElement;
                if (canonical != null && Uri.TryCreate(canonical.Href, UriKind.Absolute, out var cu))
                    baseUri = cu;
            }

            if (document.QuerySelector("frameset") != null)
                throw new NotSupportedException("Frameset documents are not supported.");

            // Every meta element is removed, including charset and viewport declarations. ToArray
            // snapshots the list so removing elements does not disturb the iteration.
            foreach (var m in document.QuerySelectorAll("meta").ToArray())
                m.Remove();

            if (discardScripts)
            {
                foreach (var s in document.QuerySelectorAll("script").ToArray())
                    s.Remove();
                foreach (var el in document.All)
                {
                    // The attribute list is copied first because attributes are removed or changed
                    // inside the loop. Any attribute whose name begins with "on" is dropped, and
                    // href or src values beginning with javascript: are blanked rather than
                    // removed.
                    foreach (var attr in el.Attributes.ToArray())
                    {
                        var name = attr.Name;
                        if (name.StartsWith("on", StringComparison.OrdinalIgnoreCase))
                        {
                            el.RemoveAttribute(name);
                        }
                        else if (string.Equals(name, "href", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "src", StringComparison.OrdinalIgnoreCase))
                        {
                            var v = (attr.Value ?? "").Trim();
                            if (v.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                                el.SetAttribute(name, "");
                        }
                    }
                }
            }

            // resolve attributes against baseUri
            ResolveAttributes(document, baseUri);

            // Inline external CSS first (so we capture everything)
            if (cleanCss)
            {
                // Runs after ResolveAttributes, so stylesheet hrefs are already absolute whenever
                // a base address was found.
                await EmbedExternalCssAsync(document, baseUri, cts.Token);
                CleanUpStyleBlocks(document); // Cleanup AFTER embedding
            }

            // Rewrite CSS url(...) references inside <style> and inline styles
            RewriteCssUrls(document, baseUri);

            // Append base if not present and we had a baseUri
            if (baseEl == null && baseUri != null)
            {
                // Only http and https bases are written into the document, so file-based sources
                // get no <base> element. An existing <base> is left as it was.
                if (baseUri.Scheme == Uri.UriSchemeHttp || baseUri.Scheme == Uri.UriSchemeHttps)
                {
                    var headElem = document.Head ?? document.CreateElement("head");
                    var baseElem = document.CreateElement("base");
                    baseElem.SetAttribute("href", baseUri.ToString());
                    headElem.Prepend(baseElem);
                }
            }

            // produce html
            var outerHtml = document.DocumentElement?.OuterHtml ?? document.ToHtml();
            if (!string.IsNullOrEmpty(doctypeHtml))
                outerHtml = doctypeHtml + Environment.NewLine + outerHtml;

            if (inlineCss)
            {
                try
                {
                    // premailer inline
                    var inlineResult = PreMailer.Net.PreMailer.MoveCssInline(outerHtml, false, null, null, false, false, null, false, false);
                    outerHtml = inlineResult.Html;
                    if (inlineResult.Warnings?.Any() == true)
                    {
                        foreach (var w in inlineResult.Warnings)
                        {
                            // swallow warnings
                        }
                    }
                }
                catch (Exception)
                {
                    // Swallow premailer errors; return non-inlined output.
                }
            }

            return outerHtml;
        }

        // Embed external stylesheets into <style> tags
        private async Task EmbedExternalCssAsync(IDocument document, Uri baseUri, CancellationToken token)
        {
            // Without a base address absolute links are still fetched; a relative one fails below.

            var links = document.QuerySelectorAll("link[rel='stylesheet'][href]").ToArray();
            // With no stylesheet links, no client is created and nothing is fetched.
            if (links.Length == 0) return;

            var sb = new StringBuilder();
            var http = new HttpClient();

            foreach (var link in links)
            {
                var href = link.GetAttribute("href");
                if (string.IsNullOrWhiteSpace(href)) continue;

                // Normalize URL
                string absUrl = ResolvePossibleUri(href, baseUri);
                if (absUrl == null) continue;

                try
                {
                    // simple internal timeout for CSS
                    using (var ctsCss = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
                    using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, ctsCss.Token))
                    {
                        // Each stylesheet gets ten seconds, cut shorter if the overall token fires
                        // first. Any failure, including a non-success status or a cancellation, is
                        // swallowed so the remaining links are still processed.
                        var req = new HttpRequestMessage(HttpMethod.Get, absUrl);
                        var resp = await http.SendAsync(req, linkedCts.Token).ConfigureAwait(false);

                        resp.EnsureSuccessStatusCode();
                        var cssContent = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (!string.IsNullOrEmpty(cssContent))
                        {
                            var cssBase = new Uri(absUrl);
                            cssContent = CssUrlRegex.Replace(cssContent, match =>
                            {
                                var resolvedCss = ResolvePossibleUri(match.Groups[2].Value.Trim(), cssBase);
                                if (resolvedCss == null) return match.Value;
                                return $"url(\"{resolvedCss}\")";
                            });
                            sb.AppendLine($"/* Embedded from: {absUrl} */");
                            sb.AppendLine(cssContent);
                        }
                    }
                }
                catch (TaskCanceledException) { }
                catch (Exception) { }

                // The link is removed even when its download failed. Each downloaded stylesheet
                // goes into its own <style> at the end of the head, in link order.
                link.Remove();

                if (sb.Length > 0)
                {
                    var style = document.CreateElement("style");
                    style.TextContent = sb.ToString();
                    var head = document.Head ?? document.QuerySelector("head") ?? document.DocumentElement;
                    head?.AppendChild(style);
                    sb.Clear();
                }
            }
        }

        // Cleanup internals
        private void CleanUpStyleBlocks(IDocument document)
        {
            // Remove <link rel="stylesheet"> that are NOT data URIs (which means we failed to inline them)
            foreach (var link in document.QuerySelectorAll("link[rel='stylesheet']").ToArray())
            {
                // EmbedExternalCssAsync has already removed every link with a non-blank href.
                // After this loop the only stylesheet links left are ones whose href begins with
                // data:.
                var href = link.GetAttribute("href") ?? "";
                if (!href.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
                {
                    link.Remove();
                }
            }

            // Remove broken or heavy internal styles (preserving data URIs)
            foreach (var style in document.QuerySelectorAll("style").ToArray())
            {
                var id = style.GetAttribute("id")?.ToLowerInvariant() ?? "";
                var content = style.TextContent.ToLowerInvariant();
                if (id.Contains("wp-") || id.Contains("classic-theme") || 
                    content.Contains("wp-block") || content.Contains("emoji") || 
                    content.Contains("auto-generated"))
                {
                    style.Remove();
                }
            }
        }

        // ---------- helper methods ----------

        private async Task<string> FetchUrlAsync(Uri url, CancellationToken ct)
        {
            var req = new HttpRequestMessage(HttpMethod.Get, url);
            // The whole body is buffered first. EnsureSuccessStatusCode then throws for a non-2xx
            // status, and that makes LoadHtmlAsync fail.
            var resp = await _http.SendAsync(req, HttpCompletionOption.ResponseContentRead, ct).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();
            var bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var enc = Encoding.UTF8;
            // Decoding follows the Content-Type charset. A missing charset, or a name
            // Encoding.GetEncoding cannot resolve, falls back to UTF-8, and the page's own meta
            // charset is not consulted.
            if (resp.Content.Headers.ContentType?.CharSet != null)
            {
                try { enc = Encoding.GetEncoding(resp.Content.Headers.ContentType.CharSet); }
                catch { enc = Encoding.UTF8; }
            }
            return enc.GetString(bytes);
        }

        /// <summary>
        /// Rewrites each listed attribute on every element through ResolvePossibleUri, so a
        /// javascript: value becomes an empty string even when discardScripts was off. Returns at
        /// once when there is no base address.
        /// </summary>
        private void ResolveAttributes(IDocument document, Uri baseUri)
        {
            if (baseUri == null) return;

            foreach (var el in document.All)
            {
                foreach (var attrName in ATTRIBUTES_TO_RESOLVE)
                {
                    if (el.HasAttribute(attrName))
                    {
                        var raw = el.GetAttribute(attrName) ?? "";
                        var resolved = ResolvePossibleUri(raw, baseUri);
                        if (resolved != null) el.SetAttribute(attrName, resolved);
                    }
                }

                if (el.HasAttribute("srcset"))
                {
                    var raw = el.GetAttribute("srcset") ?? "";
                    var rewritten = RewriteSrcset(raw, baseUri);
                    el.SetAttribute("srcset", rewritten);
                }
            }
        }

        /// <summary>
        /// Returns null for blank input and "" for javascript:. Fragments and mailto:, tel: and
        /// data: values come back trimmed but otherwise unchanged. An absolute address is returned
        /// in Uri.ToString form, and anything else is combined with the base. If that combination
        /// throws, for example with a null base, the trimmed input is returned.
        /// </summary>
        private static string ResolvePossibleUri(string raw, Uri baseUri)
        {
            if (string.IsNullOrWhiteSpace(raw)) return null;
            raw = raw.Trim();
            if (raw.StartsWith("#") || raw.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ||
                raw.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) ||
                raw.StartsWith("tel:", StringComparison.OrdinalIgnoreCase) ||
                raw.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
            {
                // allow data URIs and mailto etc unchanged, but neutralize javascript links
                if (raw.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) return "";
                return raw;
            }

            if (!raw.StartsWith("/") && Uri.TryCreate(raw, UriKind.Absolute, out var absolute))
                return absolute.ToString();

            try
            {
                var combined = new Uri(baseUri, raw);
                return combined.ToString();
            }
            catch
            {
                return raw;
            }
        }

        /// <summary>
        /// Candidates are split on commas, and each one's address is taken up to its first space,
        /// with any descriptor kept after it. A candidate with no space is resolved whole, and a
        /// blank one is left as it was.
        /// </summary>
        private static string RewriteSrcset(string srcset, Uri baseUri)
        {
            // srcset: "image1 1x, image2 2x" or w descriptors
            var parts = srcset.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                var candidate = parts[i].Trim();
                // split into url + descriptor by first space
                var spaceIdx = candidate.IndexOf(' ');
                if (spaceIdx > 0)
                {
                    var url = candidate.Substring(0, spaceIdx);
                    var rest = candidate.Substring(spaceIdx + 1);
                    var resolved = ResolvePossibleUri(url, baseUri);
                    if (resolved != null)
                        parts[i] = resolved + " " + rest;
                }
                else
                {
                    var resolved = ResolvePossibleUri(candidate, baseUri);
                    if (resolved != null)
                        parts[i] = resolved;
                }
            }
            return string.Join(", ", parts);
        }

        private void RewriteCssUrls(IDocument document, Uri baseUri)
        {
            if (baseUri == null) return;

            // rewrite inside <style> blocks
            foreach (var style in document.QuerySelectorAll("style").OfType<AngleSharp.Html.Dom.IHtmlStyleElement>())
            {
                if (!string.IsNullOrEmpty(style.TextContent))
                {
                    var replaced = CssUrlRegex.Replace(style.TextContent, match =>
                    {
                        var inner = match.Groups[2].Value.Trim();
                        var resolved = ResolvePossibleUri(inner, baseUri);
                        if (resolved == null) return match.Value;
                        return $"url(\"{resolved}\")";
                    });
                    style.TextContent = replaced;
                }
            }

            // inline style attributes
            foreach (var el in document.All)
            {
                if (el.HasAttribute("style"))
                {
                    var style = el.GetAttribute("style") ?? "";
                    var replaced = CssUrlRegex.Replace(style, match =>
                    {
                        var inner = match.Groups[2].Value.Trim();
                        var resolved = ResolvePossibleUri(inner, baseUri);
                        if (resolved == null) return match.Value;
                        return $"url(\"{resolved}\")";
                    });
                    el.SetAttribute("style", replaced);
                }
            }
        }

        /// <summary>
        /// Attributes that hold a single address; srcset is handled separately because it holds a
        /// list of candidates.
        /// </summary>
        private static readonly string[] ATTRIBUTES_TO_RESOLVE = { "src", "href", "background", "action", "bgsound", "poster", "data" };
        /// <summary>
        /// Group 1 captures an optional opening quote, and the backreference \1 requires the same
        /// closing quote. Group 2 lazily takes the address between them, so url( "a b.png" ) yields
        /// a b.png.
        /// </summary>
        private static readonly Regex CssUrlRegex = new Regex(@"url\(\s*(['""]?)(.*?)\1\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }
}
