// Stand-in für ICSharpCode.TextEditor: ein mehrzeiliges Textfeld mit Dokument, Cursor, Auswahl und
// Rückgängig-Stapel, so weit frmHTMLSearchReplace und KSHTMLEdit sie benutzen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Undo;

namespace ICSharpCode.TextEditor
{
	/// <summary>Zeile und Spalte, beide ab 0; Zeilen enden an '\n'.</summary>
	public struct TextLocation
	{
		public TextLocation(int column, int line) { Column = column; Line = line; }
		public int Column { get; }
		public int Line { get; }
	}

	public class TextEditorControl : UserControl
	{
		public TextEditorControl()
		{
			ActiveTextAreaControl = new TextAreaControl(new TextArea());
			Controls.Add(ActiveTextAreaControl.TextArea);
		}

		public TextAreaControl ActiveTextAreaControl { get; }
		public IDocument Document => ActiveTextAreaControl.TextArea.Document;

		/// <summary>Setzen lädt ein neues Dokument: der Rückgängig-Stapel beginnt leer.</summary>
		public override string Text
		{
			get => ActiveTextAreaControl.TextArea.Text;
			set
			{
				ActiveTextAreaControl.TextArea.Text = value ?? "";
				Document.UndoStack.Reset();
			}
		}
	}

	public class TextAreaControl
	{
		internal TextAreaControl(TextArea textArea) { TextArea = textArea; }
		public TextArea TextArea { get; }
		public Caret Caret => TextArea.Caret;
		public SelectionManager SelectionManager => TextArea.SelectionManager;
		/// <summary>
		/// The line is ignored in this stub, which scrolls to the caret; ICSharpCode.TextEditor
		/// scrolls to the given line.
		/// </summary>
		public void ScrollTo(int line) => TextArea.ScrollTo(line);
	}

	/// <summary>Das Eingabefeld selbst; Strg+Z/Strg+Y gehen an den Rückgängig-Stapel des Dokuments.</summary>
	public class TextArea : TextBox
	{
		internal TextArea()
		{
			Multiline = true;
			AcceptsTab = true;
			HideSelection = false;
			MaxLength = int.MaxValue;
			ScrollBars = ScrollBars.Vertical;
			Dock = DockStyle.Fill;
			Document = new TextDocument(this);
			Caret = new Caret(this);
			SelectionManager = new SelectionManager(this);
		}

		public IDocument Document { get; }
		public Caret Caret { get; }
		public SelectionManager SelectionManager { get; }

		/// <summary>Die Aufrufer übergeben die Zeile des Cursors; gerollt wird zum Cursor.</summary>
		public void ScrollTo(int line) => ScrollToCaret();

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.Z) || keyData == (Keys.Control | Keys.Y))
			{
				if (!ReadOnly)
				{
					if (keyData == (Keys.Control | Keys.Z)) Document.UndoStack.Undo();
					else Document.UndoStack.Redo();
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Document?.UndoStack.Record(Text);
			base.OnTextChanged(e);
		}
	}

	public class Caret
	{
		private readonly TextArea area;
		internal Caret(TextArea area) { this.area = area; }

		/// <summary>Der Cursor steht am Ende der Auswahl.</summary>
		public int Offset => area.SelectionStart + area.SelectionLength;
		public int Line => Position.Line;

		/// <summary>Setzen auf das Ende der Auswahl lässt die Auswahl stehen, sonst wird sie aufgehoben.</summary>
		public TextLocation Position
		{
			get => area.Document.OffsetToPosition(Offset);
			set
			{
				int offset = area.Document.PositionToOffset(value);
				if (offset != Offset) area.Select(offset, 0);
			}
		}

		public void UpdateCaretPosition() => area.ScrollToCaret();
	}
}

namespace ICSharpCode.TextEditor.Document
{
	public interface IDocument
	{
		UndoStack UndoStack { get; }
		TextLocation OffsetToPosition(int offset);
		int PositionToOffset(TextLocation position);
		void Replace(int offset, int length, string text);
	}

	internal class TextDocument : IDocument
	{
		private readonly TextArea area;

		internal TextDocument(TextArea area)
		{
			this.area = area;
			UndoStack = new UndoStack(area);
		}

		public UndoStack UndoStack { get; }

		/// <summary>
		/// Only '\n' ends a line in this stub, so a '\r' before it counts as a column, while
		/// ICSharpCode.TextEditor takes "\r\n" as one line end.
		/// </summary>
		public TextLocation OffsetToPosition(int offset)
		{
			string text = area.Text;
			int line = 0, lineStart = 0;
			for (int i = 0; i < offset && i < text.Length; i++)
			{
				if (text[i] == '\n') { line++; lineStart = i + 1; }
			}
			return new TextLocation(offset - lineStart, line);
		}

		public int PositionToOffset(TextLocation position)
		{
			string text = area.Text;
			int offset = 0;
			for (int line = 0; line < position.Line; line++)
			{
				offset = text.IndexOf('\n', offset) + 1;
				if (offset == 0) return text.Length;
			}
			return Math.Min(offset + position.Column, text.Length);
		}

		public void Replace(int offset, int length, string text)
		{
			if (area.ReadOnly) throw new InvalidOperationException("Das Dokument ist schreibgeschützt.");
			area.Select(offset, length);
			area.SelectedText = text;
		}
	}

	public interface ISelection
	{
		int Offset { get; }
		int Length { get; }
		TextLocation StartPosition { get; }
		TextLocation EndPosition { get; }
	}

	internal class Selection : ISelection
	{
		internal Selection(TextArea area)
		{
			Offset = area.SelectionStart;
			Length = area.SelectionLength;
			StartPosition = area.Document.OffsetToPosition(Offset);
			EndPosition = area.Document.OffsetToPosition(Offset + Length);
		}
		public int Offset { get; }
		public int Length { get; }
		public TextLocation StartPosition { get; }
		public TextLocation EndPosition { get; }
	}

	/// <summary>Das Textfeld kennt genau eine Auswahl.</summary>
	public class SelectionManager
	{
		private readonly TextArea area;
		internal SelectionManager(TextArea area) { this.area = area; }

		public bool HasSomethingSelected => area.SelectionLength > 0;
		public string SelectedText => area.SelectedText;

		public List<ISelection> SelectionCollection =>
			HasSomethingSelected ? new List<ISelection> { new Selection(area) } : new List<ISelection>();

		public void SetSelection(TextLocation start, TextLocation end)
		{
			int offset = area.Document.PositionToOffset(start);
			area.Select(offset, area.Document.PositionToOffset(end) - offset);
		}

		public void ClearSelection() => area.Select(area.Caret.Offset, 0);
	}
}

namespace ICSharpCode.TextEditor.Undo
{
	/// <summary>
	/// Merkt jede Textänderung als Unterschied zum vorigen Stand (Stelle, alter und neuer Text).
	/// Zwischen StartUndoGroup und EndUndoGroup wird alles ein Schritt; fortlaufendes Tippen auch.
	/// </summary>
	public class UndoStack
	{
		private class Edit
		{
			public int Offset;
			public string Old, New;
		}

		private readonly TextArea area;
		private readonly Stack<List<Edit>> undo = new Stack<List<Edit>>(), redo = new Stack<List<Edit>>();
		private List<Edit> group;
		private int depth;
		private bool applying, typing;
		private string last = "";

		internal UndoStack(TextArea area) { this.area = area; }

		public bool CanUndo => undo.Count > 0;
		public bool CanRedo => redo.Count > 0;

		public void StartUndoGroup()
		{
			if (depth++ == 0) group = new List<Edit>();
		}

		public void EndUndoGroup()
		{
			if (depth == 0 || --depth > 0) return;
			if (group.Count > 0) undo.Push(group);
			group = null;
			typing = false;
		}

		public void Undo() => Apply(undo, redo, true);
		public void Redo() => Apply(redo, undo, false);

		internal void Reset()
		{
			undo.Clear();
			redo.Clear();
			typing = false;
			last = area.Text;
		}

		internal void Record(string text)
		{
			if (!applying && text != last)
			{
				int start = 0, end = 0, max = Math.Min(text.Length, last.Length);
				while (start < max && text[start] == last[start]) start++;
				while (end < max - start && text[text.Length - 1 - end] == last[last.Length - 1 - end]) end++;
				var edit = new Edit { Offset = start, Old = last.Substring(start, last.Length - start - end), New = text.Substring(start, text.Length - start - end) };
				redo.Clear();
				if (group != null)
				{
					group.Add(edit);
				}
				else
				{
					// Ein getipptes Zeichen direkt hinter dem vorigen gehört zum selben Schritt.
					bool typed = edit.Old.Length == 0 && edit.New.Length == 1 && edit.New != "\n";
					Edit prev = typing && typed ? undo.Peek()[0] : null;
					if (prev != null && prev.Offset + prev.New.Length == edit.Offset)
						prev.New += edit.New;
					else
						undo.Push(new List<Edit> { edit });
					typing = typed;
				}
			}
			last = text;
		}

		private void Apply(Stack<List<Edit>> from, Stack<List<Edit>> to, bool back)
		{
			if (from.Count == 0) return;
			List<Edit> edits = from.Pop();
			// Vor der Änderung auf den anderen Stapel: wer bei TextChanged CanUndo/CanRedo fragt, sieht den Schritt schon.
			to.Push(edits);
			applying = true;
			try
			{
				foreach (Edit edit in back ? edits.AsEnumerable().Reverse() : edits)
				{
					area.Select(edit.Offset, (back ? edit.New : edit.Old).Length);
					area.SelectedText = back ? edit.Old : edit.New;
				}
			}
			finally
			{
				applying = false;
				typing = false;
				last = area.Text;
			}
		}
	}
}
