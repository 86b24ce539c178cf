/*
 * Five document kinds, with Unknown as the zero default.
 */
namespace VALSANO.HtmlHelpers;

public enum DocumentTypes
{
    Unknown = 0,
    Page = 1,
    Image = 2,
    Media = 3,
    Binary = 4
}
