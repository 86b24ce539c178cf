// Stand-in für die COM-Interop-Typen von mshtml (Microsoft.mshtml), die es hier nicht gibt.
// InteropStubs.cs implementiert damit einen Ereignis-Sink; ohne HTML-Renderer ruft ihn niemand auf.
namespace mshtml
{
	public interface IHTMLEventObj
	{
	}

	public interface HTMLDocumentEvents2
	{
	}
}
