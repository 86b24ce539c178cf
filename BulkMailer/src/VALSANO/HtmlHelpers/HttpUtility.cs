using System.Text;

namespace VALSANO.HtmlHelpers;

/// <summary>
/// URL and HTML encoding as the script engine and the helpers call it, done by the framework's
/// System.Web.HttpUtility.
/// </summary>
public static class HttpUtility
{
    public static string UrlEncode(string s, Encoding e) => System.Web.HttpUtility.UrlEncode(s, e);

    public static string UrlDecode(string s, Encoding e) => System.Web.HttpUtility.UrlDecode(s, e);

    public static string HtmlEncode(string s) => System.Web.HttpUtility.HtmlEncode(s);

    public static string HtmlDecode(string s) => System.Web.HttpUtility.HtmlDecode(s);
}
