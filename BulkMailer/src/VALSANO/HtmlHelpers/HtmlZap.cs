using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace VALSANO.HtmlHelpers;

/// <summary>
/// Cuts HTML into slices, each a tag or the text between tags. Writing every slice back
/// (Tag.ToString() for tags, CurrentSliceText for text) gives the HTML again, with the changes
/// made to tags. With a tag filter set, only the named opening tags come as tags; all other
/// markup comes as text. Comments and the content of script and style are text.
/// </summary>
public class HtmlZap
{
    private string html = "";
    private int pos;
    private HashSet<string> filter;
    private string rawTextEnd;

    public bool EOF { get; private set; } = true;
    public bool IsTag { get; private set; }
    public HtmlTag Tag { get; private set; }
    public string CurrentSliceText { get; private set; } = "";

    public void SetTagFilter(params string[] tagNames)
    {
        filter = new HashSet<string>(tagNames, StringComparer.OrdinalIgnoreCase);
    }

    public void LoadHtml(string html)
    {
        this.html = html ?? "";
        pos = 0;
        rawTextEnd = null;
        NextSlice();
    }

    public void NextSlice()
    {
        IsTag = false;
        Tag = null;
        EOF = pos >= html.Length;
        if (EOF)
        {
            CurrentSliceText = "";
            return;
        }
        int start = pos;
        if (rawTextEnd != null)
        {
            // content of script/style up to its end tag
            int end = html.IndexOf(rawTextEnd, pos, StringComparison.OrdinalIgnoreCase);
            pos = end < 0 ? html.Length : end;
            rawTextEnd = null;
            if (pos > start)
            {
                CurrentSliceText = html.Substring(start, pos - start);
                return;
            }
        }
        if (IsMarkupStart(pos))
        {
            if (string.CompareOrdinal(html, pos, "<!--", 0, 4) == 0)
            {
                int end = html.IndexOf("-->", pos + 4, StringComparison.Ordinal);
                pos = end < 0 ? html.Length : end + 3;
                CurrentSliceText = html.Substring(start, pos - start);
                return;
            }
            pos = TagEnd(pos);
            CurrentSliceText = html.Substring(start, pos - start);
            var tag = new HtmlTag(CurrentSliceText);
            if (tag.Name == "script" || tag.Name == "style")
            {
                rawTextEnd = "</" + tag.Name;
            }
            IsTag = filter == null || filter.Contains(tag.Name);
            if (IsTag)
            {
                Tag = tag;
            }
            return;
        }
        pos++;
        while (pos < html.Length && !IsMarkupStart(pos))
        {
            pos++;
        }
        CurrentSliceText = html.Substring(start, pos - start);
    }

    private bool IsMarkupStart(int i)
    {
        if (html[i] != '<' || i + 1 >= html.Length)
        {
            return false;
        }
        char c = html[i + 1];
        return char.IsLetter(c) || c == '/' || c == '!' || c == '?';
    }

    // index after the '>' that closes the tag at i; quoted values may hold '>'
    private int TagEnd(int i)
    {
        char quote = '\0';
        for (i++; i < html.Length; i++)
        {
            char c = html[i];
            if (quote != '\0')
            {
                if (c == quote)
                {
                    quote = '\0';
                }
            }
            else if (c == '"' || c == '\'')
            {
                if (html[i - 1] == '=' || char.IsWhiteSpace(html[i - 1]))
                {
                    quote = c;
                }
            }
            else if (c == '>')
            {
                return i + 1;
            }
        }
        return html.Length;
    }

    /// <summary>
    /// The text of an HTML document: head, script and style left out, entities decoded, white
    /// space collapsed, line breaks for br and block elements, a tab between table cells.
    /// </summary>
    public static string Html2PlainText(string html)
    {
        var zap = new HtmlZap();
        var sb = new StringBuilder();
        string skipUntil = null;
        zap.LoadHtml(html);
        while (!zap.EOF)
        {
            if (zap.IsTag)
            {
                string name = zap.Tag.Name;
                if (skipUntil != null)
                {
                    if (name == skipUntil || name == "body")
                    {
                        skipUntil = null;
                    }
                }
                else if (name == "head" || name == "script" || name == "style" || name == "title")
                {
                    skipUntil = "/" + name;
                }
                else if (name == "td" || name == "th")
                {
                    sb.Append('\t');
                }
                else if (BlockTags.Contains(name.TrimStart('/')))
                {
                    sb.Append("\r\n");
                }
            }
            else if (skipUntil == null && !zap.CurrentSliceText.StartsWith("<!", StringComparison.Ordinal))
            {
                string text = WebUtility.HtmlDecode(Regex.Replace(zap.CurrentSliceText, @"\s+", " "));
                sb.Append(text.Replace('\u00A0', ' '));
            }
            zap.NextSlice();
        }
        return sb.ToString();
    }

    private static readonly HashSet<string> BlockTags = new HashSet<string>
    {
        "br", "p", "div", "tr", "li", "ul", "ol", "table", "h1", "h2", "h3", "h4", "h5", "h6",
        "hr", "blockquote", "pre", "address", "dl", "dt", "dd"
    };
}

/// <summary>
/// One tag of HtmlZap: its lower-case name ("/p" for an end tag) and attributes. ToString gives
/// the tag's text, rebuilt only after a change.
/// </summary>
public class HtmlTag
{
    private static readonly Regex AttrRegex = new Regex(
        @"([^\s=/>""']+)(?:\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+))?", RegexOptions.Compiled);

    private readonly string text;
    private readonly string rawName;
    private readonly List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();
    private bool changed;
    private bool reset;

    public string Name { get; }

    public HtmlTag(string text)
    {
        this.text = text;
        var m = Regex.Match(text, @"^<(/?[^\s/>]+)");
        rawName = m.Groups[1].Value;
        Name = rawName.ToLowerInvariant();
        if (rawName.StartsWith("!") || rawName.StartsWith("?"))
        {
            return;
        }
        string rest = text.Substring(m.Length).TrimEnd('>');
        foreach (Match a in AttrRegex.Matches(rest))
        {
            attributes.Add(new KeyValuePair<string, string>(a.Groups[1].Value, a.Groups[2].Success ? a.Groups[2].Value : null));
        }
    }

    /// <summary>The attribute's value without its quotes; "" if the tag lacks it.</summary>
    public string AttributeValue(string name)
    {
        int i = IndexOf(name);
        string v = i < 0 ? null : attributes[i].Value;
        if (v == null)
        {
            return "";
        }
        if (v.Length > 1 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0])
        {
            return v.Substring(1, v.Length - 2);
        }
        return v;
    }

    /// <summary>Sets the attribute's value as written (the caller quotes it); adds it if missing.</summary>
    public void ReplaceAttributeValue(string name, string value)
    {
        int i = IndexOf(name);
        if (i < 0)
        {
            attributes.Add(new KeyValuePair<string, string>(name, value));
        }
        else
        {
            attributes[i] = new KeyValuePair<string, string>(attributes[i].Key, value);
        }
        changed = true;
    }

    /// <summary>Removes the tag: ToString gives "".</summary>
    public void Reset()
    {
        reset = true;
    }

    private int IndexOf(string name) =>
        attributes.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));

    public override string ToString()
    {
        if (reset)
        {
            return "";
        }
        if (!changed)
        {
            return text;
        }
        var sb = new StringBuilder("<").Append(rawName);
        foreach (var a in attributes)
        {
            sb.Append(' ').Append(a.Key);
            if (a.Value != null)
            {
                sb.Append('=').Append(a.Value);
            }
        }
        return sb.Append(text.EndsWith("/>") ? " />" : ">").ToString();
    }
}
