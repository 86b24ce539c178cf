// Einstellungen und Ergebnis des Such-Dialogs frmHTMLSearchReplace; KSHTMLEdit hält die
// Einstellungen, damit der Dialog sie beim nächsten Öffnen wieder zeigt.
// Namensraum so, wie frmHTMLSearchReplace ihn einbindet.
namespace BulkMailer.KSHtmlEdit
{
	public class FindReplaceOptions
	{
		public string FindText = "";
		public string ReplaceText = "";
		public bool MatchCase, MatchWholeWord, SearchUp, SearchInSelection, SearchHiddenText;
	}

	public class FindReplaceResultSet
	{
		public int Count, ReplacementsMade;
		public bool PastEndOfDocument, PastSearchStartOffset, ReplaceOccurred;
	}
}
