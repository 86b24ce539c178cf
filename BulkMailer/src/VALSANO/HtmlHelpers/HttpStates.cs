/*
 * Three request states, with idle as the zero default.
 */
namespace VALSANO.HtmlHelpers;

public enum HttpStates
{
    idle = 0,
    sending = 1,
    fetching = 2
}
