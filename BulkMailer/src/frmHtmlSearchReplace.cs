/*
 * A dialog that finds and replaces plain text in an ICSharpCode TextEditorControl, sharing a
 * FindReplaceOptions object with its caller. The constructor fills the controls from that object,
 * and each button handler first writes the controls back through UpdateFindReplaceOptions. Search
 * runs FindNextMatch, which selects one hit and puts the caret past it so the next click goes on
 * from there. Replace runs ReplaceNext, which swaps the current selection if it still equals the
 * search text and then calls FindNextMatch. Replace All runs ReplaceAll as one undo group. Four
 * fields carry the search-in-selection range from one click to the next.
 */
using BulkMailer.KSHtmlEdit;
using ICSharpCode.TextEditor;
using System;
using System.Windows.Forms;
namespace BulkMailer
{
	public class frmHTMLSearchReplace : KS.VisualStyles.VistaWindow
	{
		private TextEditorControl editor;
		private FindReplaceOptions options;
		/// <summary>
		/// Document offset of the last hit found inside a selection scope, or -1 when the last hit
		/// was found without one. FindNextMatch compares the current selection with this offset and
		/// the length below to tell a follow-up click from a newly made selection.
		/// </summary>
		private int lastMatchOffset = -1;
		private int lastMatchLength;
		/// <summary>
		/// Start of the selection that first set the scope, with its length in the next field.
		/// After the selection shrinks to a single hit, these let later clicks still search the
		/// whole range that was first selected.
		/// </summary>
		private int scopeStart;
		private int scopeLength;
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal Janus.Windows.EditControls.UIButton cmdSearch;
		internal Janus.Windows.EditControls.UIButton cmdReplace;
		internal Janus.Windows.EditControls.UIButton cmdReplaceAll;
		internal Janus.Windows.EditControls.UIButton cmdClose;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSearch;
		internal Janus.Windows.GridEX.EditControls.EditBox txtReplace;
		internal Janus.Windows.EditControls.UICheckBox chkMatchCase;
		internal Janus.Windows.EditControls.UICheckBox chkMatchWholeWord;
		internal Janus.Windows.EditControls.UICheckBox chkSearchInSelection;
		internal Janus.Windows.EditControls.UICheckBox chkSearchUp;
		/// <summary>
		/// The options reference is stored rather than rebuilt, so UpdateFindReplaceOptions later
		/// writes the user's choices back into the caller's instance.
		/// </summary>
		public frmHTMLSearchReplace(TextEditorControl editor, FindReplaceOptions options)
		{
			this.InitializeComponent();
			base.Owner = Program.fMainForm;
			this.editor = editor;
			this.options = options;
			this.txtSearch.Text = options.FindText;
			this.txtReplace.Text = options.ReplaceText;
			this.chkMatchCase.Checked = options.MatchCase;
			this.chkMatchWholeWord.Checked = options.MatchWholeWord;
			this.chkSearchUp.Checked = options.SearchUp;
			this.chkSearchInSelection.Checked = options.SearchInSelection;
		}
		/// <summary>
		/// Removes the visual styles and drops the owner, editor and options references before the
		/// base form disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.RemoveStyles();
				base.Owner = null;
				this.editor = null;
				this.options = null;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Search is the AcceptButton and Close is the CancelButton, so Enter runs a search and
		/// Escape closes the dialog. The Closed handler is also attached here.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHTMLSearchReplace));
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.txtSearch = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtReplace = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cmdSearch = new Janus.Windows.EditControls.UIButton();
			this.cmdReplace = new Janus.Windows.EditControls.UIButton();
			this.cmdReplaceAll = new Janus.Windows.EditControls.UIButton();
			this.cmdClose = new Janus.Windows.EditControls.UIButton();
			this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.chkSearchInSelection = new Janus.Windows.EditControls.UICheckBox();
			this.chkSearchUp = new Janus.Windows.EditControls.UICheckBox();
			this.chkMatchWholeWord = new Janus.Windows.EditControls.UICheckBox();
			this.chkMatchCase = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).BeginInit();
			this.UiGroupBox1.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Name = "Label2";
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
			this.txtSearch.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			resources.ApplyResources(this.txtReplace, "txtReplace");
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
			this.txtReplace.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
			resources.ApplyResources(this.cmdSearch, "cmdSearch");
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			resources.ApplyResources(this.cmdReplace, "cmdReplace");
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			resources.ApplyResources(this.cmdReplaceAll, "cmdReplaceAll");
			this.cmdReplaceAll.Name = "cmdReplaceAll";
			this.cmdReplaceAll.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			this.cmdReplaceAll.Click += new System.EventHandler(this.cmdReplaceAll_Click);
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			this.UiGroupBox1.Controls.Add(this.chkSearchInSelection);
			this.UiGroupBox1.Controls.Add(this.chkSearchUp);
			this.UiGroupBox1.Controls.Add(this.chkMatchWholeWord);
			this.UiGroupBox1.Controls.Add(this.chkMatchCase);
			resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
			this.UiGroupBox1.Name = "UiGroupBox1";
			this.UiGroupBox1.VisualStyle = (Janus.Windows.UI.Dock.PanelVisualStyle)2;
			resources.ApplyResources(this.chkSearchInSelection, "chkSearchInSelection");
			this.chkSearchInSelection.Name = "chkSearchInSelection";
			this.chkSearchInSelection.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			resources.ApplyResources(this.chkSearchUp, "chkSearchUp");
			this.chkSearchUp.Name = "chkSearchUp";
			this.chkSearchUp.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			resources.ApplyResources(this.chkMatchWholeWord, "chkMatchWholeWord");
			this.chkMatchWholeWord.Name = "chkMatchWholeWord";
			this.chkMatchWholeWord.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			resources.ApplyResources(this.chkMatchCase, "chkMatchCase");
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
			base.AcceptButton = this.cmdSearch;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.cmdClose;
			base.Controls.Add(this.UiGroupBox1);
			base.Controls.Add(this.cmdClose);
			base.Controls.Add(this.cmdReplaceAll);
			base.Controls.Add(this.cmdReplace);
			base.Controls.Add(this.cmdSearch);
			base.Controls.Add(this.txtReplace);
			base.Controls.Add(this.txtSearch);
			base.Controls.Add(this.Label2);
			base.Controls.Add(this.Label1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmHTMLSearchReplace";
			base.ShowInTaskbar = false;
			this.Closed += new System.EventHandler(this.frmHTMLSearchReplace_Closed);
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).EndInit();
			this.UiGroupBox1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// Empty search text is refused before the options change. Any exception from the search is
		/// shown in a message box, the status line is cleared, and the handler stops.
		/// </summary>
		private void cmdSearch_Click(object sender, EventArgs e)
		{
			if (this.txtSearch.Text == "")
			{
				Program.ErrMsgBox(BulkMailer.Properties.Resources.HTMLSearch1);
				return;
			}
			this.UpdateFindReplaceOptions();
			Program.fMainForm.ShowStatus(string.Format(BulkMailer.Properties.Resources.HTMLSearch2, this.options.FindText.ToString()), true);
			Program.CursorDefault();
			FindReplaceResultSet findReplaceResultSet;
			try
			{
				findReplaceResultSet = this.FindNextMatch(this.editor, this.options);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				Program.fMainForm.ShowStatus("", true);
				return;
			}
			// FindNextMatch sets PastEndOfDocument when no further match exists in the range it
			// searched.
			if (findReplaceResultSet.PastEndOfDocument)
			{
				Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.HTMLSearch3, true);
				Program.CursorDefault();
			}
			if (findReplaceResultSet.PastSearchStartOffset)
			{
				Program.InfoMsgBox(BulkMailer.Properties.Resources.HTMLSearch4);
			}
			else
			{
				if (findReplaceResultSet.Count == 0)
				{
					Program.InfoMsgBox(BulkMailer.Properties.Resources.HTMLSearch5);
				}
			}
			Program.fMainForm.ShowStatus("", true);
		}
		/// <summary>
		/// Enables the three action buttons only while the search box holds text. The click
		/// handlers still check for empty text themselves.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			this.cmdSearch.Enabled = (this.txtSearch.Text.Length > 0);
			this.cmdReplace.Enabled = this.cmdSearch.Enabled;
			this.cmdReplaceAll.Enabled = this.cmdSearch.Enabled;
		}
		private void cmdReplace_Click(object sender, EventArgs e)
		{
			if (this.txtSearch.Text == "")
			{
				Program.ErrMsgBox(BulkMailer.Properties.Resources.HTMLSearch1);
				return;
			}
			this.UpdateFindReplaceOptions();
			Program.fMainForm.ShowStatus(string.Format(BulkMailer.Properties.Resources.HTMLSearch6, this.options.FindText, this.options.ReplaceText), true);
			Program.CursorDefault();
			FindReplaceResultSet findReplaceResultSet;
			try
			{
				findReplaceResultSet = this.ReplaceNext(this.editor, this.options);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				Program.fMainForm.ShowStatus("", true);
				return;
			}
			if (findReplaceResultSet.PastEndOfDocument)
			{
				Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.HTMLSearch3, true);
				Program.CursorDefault();
			}
			// When no next match was found, the message shown depends on whether this click had
			// already replaced the selected hit before the search ran out.
			if (findReplaceResultSet.Count == 0)
			{
				if (findReplaceResultSet.PastEndOfDocument && findReplaceResultSet.ReplaceOccurred)
				{
					Program.InfoMsgBox(BulkMailer.Properties.Resources.HTMLSearch4);
				}
				else
				{
					Program.InfoMsgBox(BulkMailer.Properties.Resources.HTMLSearch5);
				}
			}
			Program.fMainForm.ShowStatus("", true);
		}
		private void cmdReplaceAll_Click(object sender, EventArgs e)
		{
			if (this.txtSearch.Text == "")
			{
				Program.ErrMsgBox(BulkMailer.Properties.Resources.HTMLSearch1);
				return;
			}
			this.UpdateFindReplaceOptions();
			Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.HTMLSearch7, true);
			FindReplaceResultSet findReplaceResultSet;
			try
			{
				findReplaceResultSet = this.ReplaceAll(this.editor, this.options);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				Program.fMainForm.ShowStatus("", true);
				return;
			}
			// Count here is the number of replacements made, which the second message formats into
			// its text.
			if (findReplaceResultSet.Count == 0)
			{
				Program.InfoMsgBox(BulkMailer.Properties.Resources.HTMLSearch5);
			}
			else
			{
				Program.fMainForm.ShowStatus("", true);
				Program.InfoMsgBox(string.Format(BulkMailer.Properties.Resources.HTMLSearch8, findReplaceResultSet.Count.ToString()));
			}
			Program.fMainForm.ShowStatus("", true);
		}
		/// <summary>
		/// SearchHiddenText is always set to true, whatever the controls show.
		/// </summary>
		private void UpdateFindReplaceOptions()
		{
			this.options.FindText = this.txtSearch.Text;
			this.options.ReplaceText = this.txtReplace.Text;
			this.options.MatchCase = this.chkMatchCase.Checked;
			this.options.MatchWholeWord = this.chkMatchWholeWord.Checked;
			this.options.SearchHiddenText = true;
			this.options.SearchInSelection = this.chkSearchInSelection.Checked;
			this.options.SearchUp = this.chkSearchUp.Checked;
		}
		private FindReplaceResultSet FindNextMatch(TextEditorControl editor, FindReplaceOptions opt)
		{
			FindReplaceResultSet result = new FindReplaceResultSet();
			string text = editor.Text;
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(opt.FindText))
			{
				return result;
			}
			// Comparisons use the current culture whether or not case is matched.
			StringComparison comparisonType = opt.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			ICSharpCode.TextEditor.TextArea textArea = editor.ActiveTextAreaControl.TextArea;
			ICSharpCode.TextEditor.Document.SelectionManager selectionManager = textArea.SelectionManager;
			int startOffset;
			// Without a selection scope the search starts at the caret. With one, a downward
			// search starts at the lower end of the first selection and an upward search at its
			// higher end; Min and Max cover either sign of the length.
			if (!opt.SearchUp)
			{
				if (opt.SearchInSelection && selectionManager.HasSomethingSelected)
				{
					startOffset = Math.Min(selectionManager.SelectionCollection[0].Offset, selectionManager.SelectionCollection[0].Offset + selectionManager.SelectionCollection[0].Length);
				}
				else
				{
					startOffset = textArea.Caret.Offset;
				}
			}
			else
			{
				if (opt.SearchInSelection && selectionManager.HasSomethingSelected)
				{
					startOffset = Math.Max(selectionManager.SelectionCollection[0].Offset, selectionManager.SelectionCollection[0].Offset + selectionManager.SelectionCollection[0].Length);
				}
				else
				{
					startOffset = textArea.Caret.Offset;
				}
			}
			int selectionStart = 0;
			int selectionLength = text.Length;
			bool scoped = false;
			if (opt.SearchInSelection && editor.ActiveTextAreaControl.TextArea.SelectionManager.HasSomethingSelected)
			{
				var selectionRange = editor.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0];
				selectionStart = editor.Document.PositionToOffset(selectionRange.StartPosition);
				selectionLength = editor.Document.PositionToOffset(selectionRange.EndPosition) - selectionStart;
				scoped = true;
				// The bounds check keeps Substring from running past a document that has shrunk
				// since the scope was saved.
				if (selectionStart == this.lastMatchOffset && selectionLength == this.lastMatchLength && this.scopeStart + this.scopeLength <= text.Length)
				{
					// The selection is the previous hit, so the search goes on from the caret
					// inside the range that was selected originally.
					selectionStart = this.scopeStart;
					selectionLength = this.scopeLength;
					startOffset = textArea.Caret.Offset;
				}
				else
				{
					this.scopeStart = selectionStart;
					this.scopeLength = selectionLength;
				}
				// From here on, offsets are relative to the scoped range, and adjustedIndex adds
				// selectionStart back. When there is no scope, selectionStart is 0, so adding it
				// changes nothing.
				text = text.Substring(selectionStart, selectionLength);
				startOffset -= selectionStart;
			}
			while (true)
			{
				int matchIndex = -1;
				if (opt.SearchUp)
				{
					// LastIndexOf from startOffset - 1 only accepts matches that end at or before
					// startOffset. So a hit whose start holds the caret is not found again. At
					// offset 0 nothing lies above, and the loop ends.
					if (startOffset > 0)
					{
						matchIndex = text.LastIndexOf(opt.FindText, Math.Min(startOffset - 1, text.Length - 1), comparisonType);
					}
				}
				else
				{
					if (startOffset < text.Length)
					{
						matchIndex = text.IndexOf(opt.FindText, startOffset, comparisonType);
					}
				}
				if (matchIndex < 0)
				{
					break;
				}
				int adjustedIndex = opt.SearchInSelection ? matchIndex + selectionStart : matchIndex;
				// A rejected hit moves the start one past it when searching down, or to its start
				// when searching up. Example: in "cat concat cat" with "cat" and the caret at 3,
				// the hit at 7 follows 'n' and is rejected. The search resumes at 8 and accepts
				// 11.
				if (opt.MatchWholeWord && !this.IsWholeWordMatch(editor.Text, adjustedIndex, opt.FindText.Length))
				{
					startOffset = opt.SearchUp ? matchIndex : matchIndex + 1;
					continue;
				}
				ICSharpCode.TextEditor.TextLocation position = editor.Document.OffsetToPosition(adjustedIndex);
				ICSharpCode.TextEditor.TextLocation position2 = editor.Document.OffsetToPosition(adjustedIndex + opt.FindText.Length);
				editor.ActiveTextAreaControl.SelectionManager.SetSelection(position, position2);
				// The caret goes to the far end of the hit in the search direction, so the next
				// call continues past this hit.
				editor.ActiveTextAreaControl.Caret.Position = opt.SearchUp ? position : position2;
				// Recorded only for scoped searches, so an unscoped hit never looks like a
				// continuation.
				this.lastMatchOffset = scoped ? adjustedIndex : -1;
				this.lastMatchLength = opt.FindText.Length;
				editor.ActiveTextAreaControl.ScrollTo(position2.Line);
				editor.Refresh();
				result.Count = 1;
				return result;
			}
			result.PastEndOfDocument = true;
			return result;
		}
		/// <summary>
		/// Replaces the selected text only if it is still a valid hit, then always searches for the
		/// next one.
		/// </summary>
		private FindReplaceResultSet ReplaceNext(TextEditorControl editor, FindReplaceOptions opt)
		{
			FindReplaceResultSet findReplaceResultSet = new FindReplaceResultSet();
			ICSharpCode.TextEditor.TextArea textArea = editor.ActiveTextAreaControl.TextArea;
			ICSharpCode.TextEditor.Document.SelectionManager selectionManager = textArea.SelectionManager;
			ICSharpCode.TextEditor.Document.IDocument document = textArea.Document;
			string selectedText = selectionManager.SelectedText;
			if (!string.IsNullOrEmpty(selectedText))
			{
				// The selection counts as the pending hit only if its text equals FindText under
				// the same case rule and, if set, the whole-word test. Otherwise nothing is
				// replaced and the call works as a plain find.
				bool flag = string.Equals(selectedText, opt.FindText, opt.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
				if (opt.MatchWholeWord && flag)
				{
					flag = this.IsWholeWordMatch(editor.Text, selectionManager.SelectionCollection[0].Offset, selectedText.Length);
				}
				if (flag)
				{
					int offset = selectionManager.SelectionCollection[0].Offset;
					string newText = opt.ReplaceText;
					// The caret lands after the inserted text and the selection is cleared. So the
					// following FindNextMatch starts from the caret, without a selection scope.
					document.Replace(offset, selectedText.Length, newText);
					int newCaretOffset = offset + newText.Length;
					textArea.Caret.Position = document.OffsetToPosition(newCaretOffset);
					textArea.Caret.UpdateCaretPosition();
					selectionManager.ClearSelection();
					textArea.ScrollTo(textArea.Caret.Line);
					findReplaceResultSet.ReplacementsMade++;
					findReplaceResultSet.ReplaceOccurred = true;
				}
			}
			// Count and the position flags come from the find. ReplacementsMade and
			// ReplaceOccurred come from this method.
			FindReplaceResultSet findReplaceResultSet2 = this.FindNextMatch(editor, opt);
			findReplaceResultSet.Count = findReplaceResultSet2.Count;
			findReplaceResultSet.PastEndOfDocument = findReplaceResultSet2.PastEndOfDocument;
			findReplaceResultSet.PastSearchStartOffset = findReplaceResultSet2.PastSearchStartOffset;
			return findReplaceResultSet;
		}
		/// <summary>
		/// Scans the whole document from offset 0, whatever the caret, selection or SearchUp
		/// setting.
		/// </summary>
		private FindReplaceResultSet ReplaceAll(TextEditorControl editor, FindReplaceOptions opt)
		{
			FindReplaceResultSet result = new FindReplaceResultSet();
			string text = editor.Text;
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(opt.FindText))
			{
				return result;
			}

			StringComparison comparisonType = opt.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			int index = 0;
			int replacementsMade = 0;

			// Begin an undo group for integrated undo/redo support
			editor.Document.UndoStack.StartUndoGroup();

			// Resuming after the inserted text keeps replacements from being matched again.
			// Example: in "aaa", replacing "a" with "aa" hits offsets 0, 2 and 4 and ends with
			// "aaaaaa" and a count of 3.
			while (true)
			{
				int matchIndex = text.IndexOf(opt.FindText, index, comparisonType);
				if (matchIndex < 0)
				{
					break;
				}
				// A hit that fails the whole-word test is skipped over its full length.
				if (opt.MatchWholeWord && !this.IsWholeWordMatch(text, matchIndex, opt.FindText.Length))
				{
					index = matchIndex + opt.FindText.Length;
				}
				else
				{
					// Use document's built in replace method that integrates with undo/redo
					editor.Document.Replace(matchIndex, opt.FindText.Length, opt.ReplaceText);
					++replacementsMade;
					index = matchIndex + opt.ReplaceText.Length;
					// The text is reread so that later offsets and whole-word checks match the
					// edited document.
					text = editor.Text;
				}
			}

			// End the undo group
			editor.Document.UndoStack.EndUndoGroup();

			result.ReplacementsMade = replacementsMade;
			result.Count = replacementsMade;
			return result;
		}
		/// <summary>
		/// A boundary is the start or end of the text, or any character that is not a letter or
		/// digit, which includes '_' and punctuation. Example: "cat" at index 3 of "my_cat" passes,
		/// because '_' is a boundary and the match reaches the end.
		/// </summary>
		private bool IsWholeWordMatch(string text, int index, int length)
		{
			bool startsAtBoundary = index == 0 || !char.IsLetterOrDigit(text[index - 1]);
			bool endsAtBoundary = index + length >= text.Length || !char.IsLetterOrDigit(text[index + length]);
			return startsAtBoundary && endsAtBoundary;
		}
		private void cmdClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		/// <summary>
		/// Clears the status line and gives focus back to the main form after the dialog closes.
		/// </summary>
		private void frmHTMLSearchReplace_Closed(object sender, EventArgs e)
		{
			Program.fMainForm.ShowStatus("", true);
			Program.fMainForm.Activate();
		}
	}
}
