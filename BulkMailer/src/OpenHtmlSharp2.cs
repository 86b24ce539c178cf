/*
 * Turns an HTML page given as a URL, a file path or raw markup into a self-contained HTML string
 * for mailing. LoadHtmlAsync drives one fixed pipeline over an AngleSharp document: parse, pick a
 * base address, strip meta tags and optionally scripts, make link and CSS URLs absolute,
 * optionally merge external stylesheets into one style block, embed local images as base64 data
 * URIs for file sources, then serialize and optionally inline CSS with PreMailer. Each private
 * helper rewrites the shared document in place, so their order matters. For example, URLs are made
 * absolute before the local-image pass, which can only map file URIs or rooted paths to disk. One
 * timeout token bounds the network and file work of a call.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using AngleSharp;                 // BrowsingContext, Configuration
using AngleSharp.Dom;             // IDocument, IElement, IAttr
using AngleSharp.Html.Dom;        // IHtmlBaseElement, IHtmlStyleElement, IHtmlImageElement
using AngleSharp.Io;              // VirtualResponse
using PreMailer.Net;             // InlineResult, PreMailer class
using HttpMethod = System.Net.Http.HttpMethod;

namespace BulkMailer
{
    /// <summary>
    /// Keeps only the HttpClient between calls; every parsed document is local to one LoadHtmlAsync
    /// call.
    /// </summary>
    public class OpenHtmlSharp2
    {
        /// <summary>
        /// Used only by FetchUrlAsync for the page itself; stylesheet fetches use a separate
        /// client.
        /// </summary>
        private readonly HttpClient _http;

        /// <summary>
        /// Attributes holding a single URL that ResolveAttributes makes absolute. srcset is handled
        /// apart because it holds a comma-separated list of URLs with descriptors.
        /// </summary>
        private static readonly string[] ATTRIBUTES_TO_RESOLVE = new[] { "src", "href", "background", "action", "bgsound", "poster", "data" };

        public OpenHtmlSharp2(HttpClient? httpClient = null)
        {
            // When no client is passed, one is created here and kept for the instance's lifetime.
            _http = httpClient ?? new HttpClient();
        }

        /// <summary>
        /// timeoutSeconds bounds the whole call, and the three flags switch script removal,
        /// PreMailer inlining, and the stylesheet merge with style cleanup. Returns the serialized
        /// HTML, prefixed with a rebuilt doctype when the input had one.
        /// </summary>
        public async Task<string> LoadHtmlAsync(string source, bool fromUrl, bool discardScripts, bool inlineCss, bool cleanCss, int timeoutSeconds = 90)
        {
            if (string.IsNullOrEmpty(source)) throw new ArgumentException("source empty", nameof(source));

            // Values below 1 are raised to 1 second, so timeoutSeconds = 0 gives a one-second
            // budget rather than an already-cancelled token.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(Math.Max(1, timeoutSeconds)));
            Uri? sourceUri = null;
            string html;

            if (fromUrl)
            {
                if (!Uri.TryCreate(source, UriKind.Absolute, out var u))
                    throw new ArgumentException("Invalid URL", nameof(source));
                sourceUri = u;
                // The page URL also becomes sourceUri, the fallback base address for relative
                // links.
                html = await FetchUrlAsync(sourceUri, cts.Token).ConfigureAwait(false);
            }
            else
            {
                var trimmed = source.TrimStart();
                // Markup is recognised by "<html" or "<!doctype" anywhere in the text. This check
                // runs before the file system check, so such a string is never treated as a path.
                if (trimmed.IndexOf("<html", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    trimmed.IndexOf("<!doctype", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    html = source;
                }
                else if (File.Exists(source))
                {
                    // File input is always decoded as UTF-8, whatever charset the markup itself
                    // declares.
                    html = await Task.Run(() => File.ReadAllText(source, Encoding.UTF8), cts.Token).ConfigureAwait(false);
                    var fileFullPath = Path.GetFullPath(source);
                    sourceUri = new Uri(fileFullPath.StartsWith(Path.DirectorySeparatorChar.ToString()) ? "file://" + fileFullPath : "file:///" + fileFullPath.Replace('\\', '/'));
                }
                else
                {
                    // Text that is neither detected markup nor an existing file is still parsed as
                    // HTML, with no source address.
                    html = source;
                }
            }

            // Create browsing context
            var config = Configuration.Default.WithDefaultLoader();
            var context = BrowsingContext.New(config);

            // The markup is passed as content, so the parser gets no page address from the
            // request. Base resolution below relies on sourceUri and tags in the page instead.
            var document = await context.OpenAsync(req => req.Content(html), cts.Token).ConfigureAwait(false);

            // OuterHtml of the root element excludes the doctype, so it is captured here and
            // re-added to the output. Only its name survives; public and system identifiers are
            // dropped.
            string? doctypeHtml = null;
            if (document.Doctype != null)
            {
                var name = document.Doctype.Name ?? "html";
                doctypeHtml = $"<!DOCTYPE {name}>";
            }

            // Base priority: an absolute base[href] in the page, then the URL or file the page
            // came from, then an absolute canonical link. If none applies it stays null, and the
            // URL rewrites below do nothing.
            Uri? baseUri = null;
            var baseEl = document.QuerySelector("base[href]") as IHtmlBaseElement;
            if (baseEl != null && Uri.TryCreate(baseEl.Href, UriKind.Absolute, out var b))
            {
                baseUri = b;
            }
            else if (sourceUri != null)
            {
                baseUri = sourceUri;
            }
            else
            {
                var canonical = document.QuerySelector("link[rel='canonical'][href]") as IHtmlLinkElement;
                if (canonical != null && Uri.TryCreate(canonical.Href, UriKind.Absolute, out var cu))
                    baseUri = cu;
            }

            if (document.QuerySelector("frameset") != null)
                throw new NotSupportedException("Frameset documents are not supported.");

            // Every meta element is removed, including charset and viewport declarations. ToArray
            // snapshots the matches so removal does not disturb the live query.
            foreach (var m in document.QuerySelectorAll("meta").ToArray())
                m.Remove();

            // Script elements are removed, then every attribute whose name starts with "on" is
            // dropped, and any href or src beginning with "javascript:" is emptied.
            if (discardScripts)
            {
                foreach (var script in document.QuerySelectorAll("script").ToArray())
                    script.Remove();

                foreach (var node in document.All)
                {
                    // Attributes are copied first because removing one while enumerating the live
                    // collection would change it.
                    foreach (var attr in node.Attributes.ToArray())
                    {
                        var name = attr.Name;
                        if (name.StartsWith("on", StringComparison.OrdinalIgnoreCase))
                        {
                            node.RemoveAttribute(name);
                        }
                        else if (name.Equals("href", StringComparison.OrdinalIgnoreCase) || name.Equals("src", StringComparison.OrdinalIgnoreCase))
                        {
                            // Leading whitespace is trimmed before the test, so " javascript:..."
                            // is caught too.
                            var val = attr.Value?.Trim() ?? "";
                            if (val.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
                                node.SetAttribute(name, "");
                        }
                    }
                }
            }

            // Resolve attributes against baseUri
            ResolveAttributes(document, baseUri);

            // CSS Cleanup: Fetch and embed external CSS, Strip unused CSS
            if (cleanCss)
            {
                // Stylesheets are fetched into one style block and their links removed.
                // CleanUpStyleBlocks then drops leftover stylesheet links and marked style blocks,
                // keeping the merged block by its leading comment.
                await EmbedExternalCssAsync(document, baseUri, cts.Token);
                CleanUpStyleBlocks(document);
            }

            // Runs after the merge so url() references in fetched CSS are resolved too, against
            // the page's base rather than the stylesheet's own address.
            RewriteCssUrls(document, baseUri);

            // Only file sources get images embedded. By this point relative src values have become
            // file URIs, which TryMapUriToLocalPath turns back into disk paths.
            if (sourceUri?.IsFile == true)
            {
                await EmbedLocalImagesAsync(document, baseUri, cts.Token).ConfigureAwait(false);
            }

            // A base element is added only when the page had none and the base is http or https,
            // so a file base address is never written into the output.
            if (baseEl == null && baseUri != null && (baseUri.Scheme == Uri.UriSchemeHttp || baseUri.Scheme == Uri.UriSchemeHttps))
            {
                var head = document.Head ?? document.CreateElement("head");
                var baseElement = document.CreateElement("base");
                baseElement.SetAttribute("href", baseUri.ToString());
                // Prepend puts it first in head, before any other head element that carries a URL.
                head.Prepend(baseElement);
            }

            // Final output
            var resultHtml = document.DocumentElement?.OuterHtml ?? document.ToHtml();
            if (!string.IsNullOrEmpty(doctypeHtml))
                resultHtml = doctypeHtml + Environment.NewLine + resultHtml;

            // Inline CSS using PreMailer.Net if requested
            if (inlineCss)
            {
                try
                {
                    // If PreMailer throws, the exception is swallowed and the un-inlined HTML is
                    // returned.
                    var inlined = PreMailer.Net.PreMailer.MoveCssInline(resultHtml);
                    resultHtml = inlined.Html;
                }
                catch (Exception)
                {
                }
            }

            return resultHtml;
        }

        /// <summary>
        /// Each processed link is removed whether its fetch succeeded or not, so a stylesheet that
        /// fails or times out disappears from the page rather than staying linked.
        /// </summary>
        private async Task EmbedExternalCssAsync(IDocument document, Uri? baseUri, CancellationToken token)
        {
            // Without a base address absolute links are still fetched; a relative one fails below.
            var links = document.QuerySelectorAll("link[rel='stylesheet'][href]").ToArray();
            if (links.Length == 0) return;

            var sb = new StringBuilder();
            // A new client per call, separate from _http.
            using var http = new HttpClient();
            foreach (var link in links)
            {
                var href = link.GetAttribute("href");
                if (string.IsNullOrWhiteSpace(href)) continue;

                var absUrl = ResolvePossibleUri(href, baseUri);
                // A link skipped here is not removed by this loop; CleanUpStyleBlocks removes it
                // right afterwards.
                if (absUrl == null) continue;

                try
                {
                    // Each stylesheet gets its own 10-second limit, linked with the call's token,
                    // so whichever fires first cancels the request.
                    using var ctsCss = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                    using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, ctsCss.Token);
                    var req = new HttpRequestMessage(HttpMethod.Get, absUrl);
                    var resp = await http.SendAsync(req, linkedCts.Token).ConfigureAwait(false);
                    resp.EnsureSuccessStatusCode();
                    var css = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!string.IsNullOrEmpty(css))
                    {
                        // This marker is also the block's first line, which is how
                        // CleanUpStyleBlocks recognises and keeps it.
                        sb.AppendLine($"/* Embedded from: {absUrl} */");
                        sb.AppendLine(css);
                    }
                }
                catch (TaskCanceledException) { /* Ignore timeouts */ }
                catch (Exception) { /* Ignore other network errors */ }

                link.Remove();
            }

            // When nothing was fetched no style element is added, although the links have already
            // been removed.
            if (sb.Length > 0)
            {
                var newStyle = document.CreateElement("style");
                newStyle.TextContent = sb.ToString();
                var target = document.Head ?? document.QuerySelector("head") ?? (document.DocumentElement as IElement);
                target?.AppendChild(newStyle);
            }
        }

        /// <summary>
        /// Touches only stylesheet links and style blocks; inline style attributes are left alone.
        /// </summary>
        private void CleanUpStyleBlocks(IDocument document)
        {
            // 1. Remove stylesheet links that are not data URIs
            foreach (var l in document.QuerySelectorAll("link[rel='stylesheet']").ToArray())
            {
                // Links with a data: href stay because their CSS is already inside the page. Any
                // other stylesheet link is removed, including one without an href.
                if (!(l.GetAttribute("href") ?? "").StartsWith("data:", StringComparison.OrdinalIgnoreCase))
                    l.Remove();
            }

            // 2. Remove framework noise
            foreach (var s in document.QuerySelectorAll("style").ToArray())
            {
                var id = (s.GetAttribute("id") ?? "").ToLowerInvariant();
                var text = s.TextContent.ToLowerInvariant();
                // The block of fetched stylesheets from EmbedExternalCssAsync stays.
                if (text.StartsWith("/* embedded from:")) continue;
                if (id.Contains("wp-") || id.Contains("classic-theme") || text.Contains("wp-block") || 
                    text.Contains("emoji") || text.Contains("auto-generated"))
                {
                    s.Remove();
                }
            }
        }

        /// <summary>
        /// Reads the whole body as bytes and decodes it with the charset from the Content-Type
        /// header. A missing charset, or one the runtime cannot resolve, falls back to UTF-8. A
        /// non-success status throws out of LoadHtmlAsync.
        /// </summary>
        private async Task<string> FetchUrlAsync(Uri url, CancellationToken ct)
        {
            var req = new HttpRequestMessage(HttpMethod.Get, url);
            // ResponseContentRead buffers the full body before returning, so the token also covers
            // the download.
            var resp = await _http.SendAsync(req, HttpCompletionOption.ResponseContentRead, ct).ConfigureAwait(false);
            resp.EnsureSuccessStatusCode();

            var bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

            Encoding enc = Encoding.UTF8;
            var contentType = resp.Content.Headers.ContentType;
            if (contentType?.CharSet != null)
            {
                try { enc = Encoding.GetEncoding(contentType.CharSet); } catch { enc = Encoding.UTF8; }
            }

            return enc.GetString(bytes);
        }

        /// <summary>
        /// With no base address nothing is resolved. Otherwise each element's listed URL attributes
        /// and its srcset are rewritten in place.
        /// </summary>
        private void ResolveAttributes(IDocument document, Uri? baseUri)
        {
            if (baseUri == null) return;

            foreach (var node in document.All)
            {
                foreach (var an in ATTRIBUTES_TO_RESOLVE)
                {
                    if (node.HasAttribute(an))
                    {
                        var v = node.GetAttribute(an) ?? "";
                        var newUrl = ResolvePossibleUri(v, baseUri);
                        // A null result, from an empty or whitespace value, leaves the attribute
                        // unchanged. A javascript: value becomes an empty string here even when
                        // discardScripts is off.
                        if (newUrl != null) node.SetAttribute(an, newUrl);
                    }
                }

                if (node.HasAttribute("srcset"))
                {
                    var ss = node.GetAttribute("srcset") ?? "";
                    var rewritten = RewriteSrcset(ss, baseUri);
                    node.SetAttribute("srcset", rewritten);
                }
            }
        }

        /// <summary>
        /// Returns null for blank input and "" for javascript: links. Fragments and mailto:, tel:
        /// and data: values come back unchanged, and absolute URLs come back normalized. Anything
        /// else is combined with baseUri, and if combining throws, the trimmed raw text is
        /// returned.
        /// </summary>
        private static string? ResolvePossibleUri(string raw, Uri baseUri)
        {
            if (string.IsNullOrWhiteSpace(raw)) return null;
            raw = raw.Trim();
            if (raw.StartsWith("#") || raw.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) || raw.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) || raw.StartsWith("tel:", StringComparison.OrdinalIgnoreCase) || raw.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
            {
                if (raw.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) return "";
                return raw;
            }

            // Mono parses "/x" and "//host/x" as absolute file paths; they resolve against the page's address.
            if (!raw.StartsWith("/") && Uri.TryCreate(raw, UriKind.Absolute, out var abs)) return abs.ToString();

            try
            {
                // Example: with a base ending in /a/page.html, "img/x.png" becomes the same host
                // plus /a/img/x.png, and "/x.png" becomes the host root plus /x.png.
                var combined = new Uri(baseUri, raw);
                return combined.ToString();
            }
            catch { return raw; }
        }

        /// <summary>
        /// Splits the list on commas, then each entry on its first space into URL and descriptor.
        /// Example: "a.png 1x, b.png 2x" with a base folder /img/ becomes the base's /img/a.png 1x,
        /// then /img/b.png 2x. Entries are rejoined with ", " even when none changed.
        /// </summary>
        private static string RewriteSrcset(string srcset, Uri baseUri)
        {
            var parts = srcset.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                var t = parts[i].Trim();
                var urlAndDesc = t.Split(new[] { ' ' }, 2);
                if (urlAndDesc.Length == 2)
                {
                    var url = urlAndDesc[0];
                    var desc = urlAndDesc[1];
                    var resolved = ResolvePossibleUri(url, baseUri);
                    if (resolved != null) parts[i] = resolved + " " + desc;
                }
                else
                {
                    var resolved = ResolvePossibleUri(t, baseUri);
                    if (resolved != null) parts[i] = resolved;
                }
            }
            return string.Join(", ", parts);
        }

        /// <summary>
        /// Group 1 captures an optional quote, and \1 requires the same closing quote; group 2
        /// lazily takes the URL. Example: url( 'bg.png' ) yields "bg.png" in group 2, and the
        /// replacement always uses double quotes, as in url("resolved").
        /// </summary>
        private static readonly Regex CssUrlRegex = new Regex(@"url\(\s*(['""]?)(.*?)\1\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Resolves url() references in style blocks, then in every style attribute. A value for
        /// which ResolvePossibleUri returns null keeps its original text.
        /// </summary>
        private void RewriteCssUrls(IDocument document, Uri? baseUri)
        {
            if (baseUri == null) return;

            foreach (var s in document.QuerySelectorAll("style").OfType<IHtmlStyleElement>())
            {
                if (string.IsNullOrEmpty(s.TextContent)) continue;
                var replaced = CssUrlRegex.Replace(s.TextContent, match =>
                {
                    var raw = match.Groups[2].Value.Trim();
                    var resolved = ResolvePossibleUri(raw, baseUri);
                    if (resolved == null) return match.Value;
                    return $"url(\"{resolved}\")";
                });
                s.TextContent = replaced;
            }

            foreach (var node in document.All)
            {
                if (node.HasAttribute("style"))
                {
                    var styleAttr = node.GetAttribute("style") ?? "";
                    var replaced = CssUrlRegex.Replace(styleAttr, match =>
                    {
                        var raw = match.Groups[2].Value.Trim();
                        var resolved = ResolvePossibleUri(raw, baseUri);
                        if (resolved == null) return match.Value;
                        return $"url(\"{resolved}\")";
                    });
                    node.SetAttribute("style", replaced);
                }
            }
        }

        /// <summary>
        /// Replaces local image references with base64 data URIs in four passes: img src, srcset
        /// entries, url() in style blocks, then url() in style attributes. Only values that map to
        /// an existing file are replaced, and read errors leave the value as it was. Cancellation
        /// stops the remaining passes but keeps changes already made.
        /// </summary>
        private async Task EmbedLocalImagesAsync(IDocument document, Uri? baseUri, CancellationToken token)
        {
            if (baseUri == null || !baseUri.IsFile) return;

            var imgs = document.QuerySelectorAll("img").OfType<IHtmlImageElement>().ToArray();
            foreach (var img in imgs)
            {
                if (token.IsCancellationRequested) return;
                var src = img.GetAttribute("src") ?? "";
                if (string.IsNullOrWhiteSpace(src) || src.StartsWith("data:", StringComparison.OrdinalIgnoreCase)) continue;

                var localPath = TryMapUriToLocalPath(src);
                if (localPath != null)
                {
                    try
                    {
                        if (File.Exists(localPath))
                        {
                            // The read runs off the calling thread; the token can cancel it only
                            // before it starts.
                            var bytes = await Task.Run(() => File.ReadAllBytes(localPath), token).ConfigureAwait(false);
                            // The MIME type comes from the extension alone, so ".JPG" gives
                            // image/jpeg.
                            var mime = GetMimeFromExtension(Path.GetExtension(localPath));
                            var b64 = Convert.ToBase64String(bytes);
                            var dataUri = $"data:{mime};base64,{b64}";
                            img.SetAttribute("src", dataUri);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            var elementsWithSrcset = document.All.Where(n => n.HasAttribute("srcset"));
            foreach (var el in elementsWithSrcset)
            {
                if (token.IsCancellationRequested) return;
                var ss = el.GetAttribute("srcset") ?? "";
                if (string.IsNullOrWhiteSpace(ss)) continue;
                var parts = ss.Split(',');
                bool changed = false;
                for (int i = 0; i < parts.Length; i++)
                {
                    var t = parts[i].Trim();
                    // Splits on the first space only. With no space, the whole entry is the URL
                    // and no descriptor is written back.
                    var sp = t.IndexOf(' ');
                    string url = sp > 0 ? t.Substring(0, sp) : t;
                    string? desc = sp > 0 ? t.Substring(sp + 1) : null;
                    var localPath = TryMapUriToLocalPath(url);
                    if (localPath != null && File.Exists(localPath))
                    {
                        try
                        {
                            var bytes = await Task.Run(() => File.ReadAllBytes(localPath), token).ConfigureAwait(false);
                            var mime = GetMimeFromExtension(Path.GetExtension(localPath));
                            var b64 = Convert.ToBase64String(bytes);
                            var dataUri = $"data:{mime};base64,{b64}";
                            parts[i] = desc != null ? dataUri + " " + desc : dataUri;
                            changed = true;
                        }
                        catch { }
                    }
                }
                // The attribute is rewritten only when at least one entry was embedded.
                if (changed) el.SetAttribute("srcset", string.Join(", ", parts));
            }

            foreach (var s in document.QuerySelectorAll("style").OfType<IHtmlStyleElement>())
            {
                if (token.IsCancellationRequested) return;
                if (string.IsNullOrEmpty(s.TextContent)) continue;
                var replaced = CssUrlRegex.Replace(s.TextContent, match =>
                {
                    var raw = match.Groups[2].Value.Trim();
                    try
                    {
                        var local = TryMapUriToLocalPath(raw);
                        if (local != null && File.Exists(local))
                        {
                            // The read is synchronous here because a Regex.Replace evaluator
                            // cannot await.
                            var bytes = File.ReadAllBytes(local);
                            var mime = GetMimeFromExtension(Path.GetExtension(local));
                            var b64 = Convert.ToBase64String(bytes);
                            var dataUri = $"data:{mime};base64,{b64}";
                            return $"url(\"{dataUri}\")";
                        }
                    }
                    catch { }
                    return match.Value;
                });
                // Written back only when at least one url() was replaced.
                if (!string.Equals(s.TextContent, replaced, StringComparison.Ordinal)) s.TextContent = replaced;
            }

            foreach (var node in document.All)
            {
                if (token.IsCancellationRequested) return;
                if (node.HasAttribute("style"))
                {
                    var styleAttr = node.GetAttribute("style") ?? "";
                    if (string.IsNullOrEmpty(styleAttr)) continue;
                    var replaced = CssUrlRegex.Replace(styleAttr, match =>
                    {
                        var raw = match.Groups[2].Value.Trim();
                        try
                        {
                            var local = TryMapUriToLocalPath(raw);
                            if (local != null && File.Exists(local))
                            {
                                var bytes = File.ReadAllBytes(local);
                                var mime = GetMimeFromExtension(Path.GetExtension(local));
                                var b64 = Convert.ToBase64String(bytes);
                                var dataUri = $"data:{mime};base64,{b64}";
                                return $"url(\"{dataUri}\")";
                            }
                        }
                        catch { }
                        return match.Value;
                    });
                    if (!string.Equals(styleAttr, replaced, StringComparison.Ordinal)) node.SetAttribute("style", replaced);
                }
            }
        }

        /// <summary>
        /// Maps an absolute file URI to its local OS path and returns a rooted path unchanged. Web
        /// URLs, relative paths, blank input and anything that throws give null, so callers skip
        /// them.
        /// </summary>
        internal static string? TryMapUriToLocalPath(string uriStr)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(uriStr)) return null;
                if (Uri.TryCreate(uriStr, UriKind.Absolute, out var u))
                {
                    if (u.IsFile) return u.LocalPath;
                }
                if (Path.IsPathRooted(uriStr)) return uriStr;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Maps an extension, with its leading dot and in any case, to an image MIME type for data
        /// URIs. Null, empty or unlisted extensions give application/octet-stream.
        /// </summary>
        internal static string GetMimeFromExtension(string? ext)
        {
            if (string.IsNullOrEmpty(ext)) return "application/octet-stream";
            switch (ext.ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".bmp": return "image/bmp";
                case ".svg": return "image/svg+xml";
                case ".webp": return "image/webp";
                default: return "application/octet-stream";
            }
        }
    }

}
