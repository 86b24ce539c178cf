// Steht für KSHTMLEdit, den HTML-Editor des Herstellers über WebView2/mshtml, die hier nicht laufen.
// Dieser Editor hält das HTML des Dokuments und lässt es als Quelltext bearbeiten, dazu die
// Nur-Text-Fassung; Text-Mailings bearbeitet er als reinen Text.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using BulkMailer.KSHtmlEdit;
using ICSharpCode.TextEditor;

namespace KS.VisualStyles
{
	public class KSHTMLEdit : UserControl, ISupportsEdit
	{
		/// <summary>TextOnly ist 0: FrmCompileMailing fragt "EditView != 0" für HTML-Mailings.</summary>
		public enum HTMLEditViews { TextOnly, Design, Preview }
		public enum PlainTextOptions { AutoText, UserText }

		/// <summary>Zweiter Name, unter dem frmMain die Nur-Text-Ansicht abfragt.</summary>
		public static class EditViewOptions
		{
			public const HTMLEditViews Plaintext = HTMLEditViews.TextOnly;
		}

		public event UpdateEditMenuEventHandler UpdateEditMenu;
		public event EventHandler ContentChanged;

		public readonly ToolStrip Toolbar1 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
		private readonly ToolStripButton btnHtml = new ToolStripButton("HTML") { Checked = true };
		private readonly ToolStripButton btnPlain = new ToolStripButton("Plain text");
		private readonly ToolStripButton btnAuto = new ToolStripButton("Automatic") { Checked = true, Visible = false };
		private readonly TextEditorControl html = new TextEditorControl { Dock = DockStyle.Fill };
		private readonly TextEditorControl plain = new TextEditorControl { Dock = DockStyle.Fill, Visible = false };
		private readonly FindReplaceOptions searchOptions = new FindReplaceOptions();
		private Form searchForm;
		private Font plainFont, sourceFont;
		private PlainTextOptions plainTextOption;
		private bool loading, plainShown;

		public KSHTMLEdit()
		{
			var btnSearch = new ToolStripButton("Find and replace...");
			Toolbar1.Items.AddRange(new ToolStripItem[] { btnHtml, btnPlain, btnAuto, new ToolStripSeparator(), btnSearch });
			btnHtml.Click += (s, e) => ShowPlain(false);
			btnPlain.Click += (s, e) => ShowPlain(true);
			btnAuto.Click += (s, e) => { PlainTextOption = btnAuto.Checked ? PlainTextOptions.UserText : PlainTextOptions.AutoText; OnContentChanged(); };
			btnSearch.Click += (s, e) => ShowSearchForm();
			foreach (TextEditorControl editor in new[] { html, plain })
			{
				TextArea area = editor.ActiveTextAreaControl.TextArea;
				area.TextChanged += (s, e) => { if (!loading) OnContentChanged(); };
				area.Enter += (s, e) => UpdateEditMenu?.Invoke(this);
				area.KeyUp += (s, e) => UpdateEditMenu?.Invoke(this);
				area.MouseUp += (s, e) => UpdateEditMenu?.Invoke(this);
				// Ein Feld aus der Feldliste (Text) kommt dorthin, wo es fallen gelassen wird.
				area.AllowDrop = true;
				area.DragEnter += (s, e) => e.Effect = !area.ReadOnly && e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
				area.DragDrop += (s, e) =>
				{
					area.Select(area.GetCharIndexFromPosition(area.PointToClient(new Point(e.X, e.Y))), 0);
					InsertField(e.Data);
					area.Focus();
				};
				area.Leave += (s, e) => UpdateEditMenu?.Invoke(null);
			}
			Controls.Add(html);
			Controls.Add(plain);
			Controls.Add(Toolbar1);
			SetEditView(HTMLEditViews.Design);
			PlainTextOption = PlainTextOptions.AutoText;
		}

		public int ID { get; set; }
		public bool Dirty { get; set; }
		public HTMLEditViews EditView { get; private set; }

		/// <summary>Das Steuerelement, in dem das Dokument bearbeitet wird (früher das WebView2).</summary>
		public Control WebviewControl => html.ActiveTextAreaControl.TextArea;

		public Font PlaintextFont { set { plainFont = value; ApplyFonts(); } }
		public Font HTMLSourceFont { set { sourceFont = value; ApplyFonts(); } }

		/// <summary>AutoText: die Nur-Text-Fassung entsteht aus dem HTML und ist nicht editierbar.</summary>
		public PlainTextOptions PlainTextOption
		{
			get => plainTextOption;
			set
			{
				plainTextOption = value;
				btnAuto.Checked = value == PlainTextOptions.AutoText;
				plain.ActiveTextAreaControl.TextArea.ReadOnly = btnAuto.Checked;
				if (plainShown) ShowPlain(true);
			}
		}

		/// <summary>Der WebView2-Renderer wurde hier asynchron gestartet; dieser Editor ist sofort bereit.</summary>
		public Task InitDialog() => Task.CompletedTask;

		public void CreateNewDocument()
		{
			LoadText(html, "");
			SetPlainText("");
		}

		public void SetEditView(HTMLEditViews view)
		{
			EditView = view;
			if (view == HTMLEditViews.TextOnly) ShowPlain(false);
			btnHtml.Visible = btnPlain.Visible = view != HTMLEditViews.TextOnly;
			html.ActiveTextAreaControl.TextArea.ReadOnly = view == HTMLEditViews.Preview;
			ApplyFonts();
		}

		public Task SetDocHTMLAsync(string strHTML)
		{
			LoadText(html, strHTML);
			ShowPlain(false);
			return Task.CompletedTask;
		}

		public Task<string> GetDocHTML() => Task.FromResult(html.Text);

		public void SetPlainText(string text)
		{
			LoadText(plain, text);
			if (plainShown) ShowPlain(true);
		}

		public Task<string> GetPlainTextAsync()
		{
			if (EditView == HTMLEditViews.TextOnly) return GetDocHTML();
			return Task.FromResult(PlainTextOption == PlainTextOptions.UserText ? plain.Text : HtmlToText(html.Text));
		}

		/// <summary>Setzt ein Feld der Feldliste an den Cursor: im HTML dessen HTML-Form, sonst den Text.</summary>
		public void InsertField(IDataObject field)
		{
			if (!ActiveArea.ReadOnly)
				ActiveArea.SelectedText = (string)field.GetData(plainShown || EditView == HTMLEditViews.TextOnly ? DataFormats.Text : DataFormats.Html);
		}

		public void CloseSearchForm()
		{
			searchForm?.Close();
			searchForm = null;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.F))
			{
				ShowSearchForm();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void LoadText(TextEditorControl editor, string text)
		{
			loading = true;
			try { editor.Text = text; }
			finally { loading = false; }
			// Gemeldet wird nach dem Aufruf: die Aufrufer setzen Dirty erst, wenn das Dokument geladen ist.
			if (IsHandleCreated) BeginInvoke((Action)(() => UpdateEditMenu?.Invoke(this)));
		}

		private void OnContentChanged()
		{
			Dirty = true;
			ContentChanged?.Invoke(this, EventArgs.Empty);
			UpdateEditMenu?.Invoke(this);
		}

		/// <summary>Zeigt die Nur-Text-Fassung (bei AutoText frisch aus dem HTML) oder das HTML.</summary>
		private void ShowPlain(bool show)
		{
			if (show && PlainTextOption == PlainTextOptions.AutoText) LoadText(plain, HtmlToText(html.Text));
			plainShown = plain.Visible = btnAuto.Visible = btnPlain.Checked = show;
			html.Visible = !show;
			btnHtml.Checked = !show;
		}

		private void ApplyFonts()
		{
			plain.Font = plainFont ?? Font;
			html.Font = (EditView == HTMLEditViews.TextOnly ? plainFont : sourceFont) ?? Font;
		}

		/// <summary>
		/// Der Such-Dialog gehört zum Programm (BulkMailer.exe), das diese Bibliothek nicht kennt;
		/// er wird darum über seinen Namen gefunden. Gesucht wird im HTML.
		/// </summary>
		private void ShowSearchForm()
		{
			ShowPlain(false);
			if (searchForm == null || searchForm.IsDisposed)
			{
				Type type = Type.GetType("BulkMailer.frmHTMLSearchReplace, BulkMailer");
				if (type == null) return;
				searchForm = (Form)Activator.CreateInstance(type, html, searchOptions);
			}
			searchForm.Show();
			searchForm.Activate();
		}

		/// <summary>Text aus HTML wie ein Browser ihn zeigt: Kopf, Skripte und Tags fallen weg, Absätze werden Zeilen.</summary>
		private static string HtmlToText(string strHTML)
		{
			const RegexOptions opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;
			string s = Regex.Replace(strHTML ?? "", @"<(head|script|style)\b.*?</\1\s*>|<!--.*?-->", "", opt);
			s = Regex.Replace(s, @"\s+", " ");
			s = Regex.Replace(s, @"</(p|h[1-6]|table|ul|ol)>", "\r\n\r\n", opt);
			s = Regex.Replace(s, @"<(br|/div|/tr|li)\b[^>]*>", "\r\n", opt);
			s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", "")).Replace('\u00a0', ' ');
			return Regex.Replace(s, @" *\r\n *", "\r\n").Trim();
		}

		#region ISupportsEdit
		private TextArea ActiveArea => (plainShown ? plain : html).ActiveTextAreaControl.TextArea;

		public bool CanUndo => !ActiveArea.ReadOnly && ActiveArea.Document.UndoStack.CanUndo;
		public void Undo() { if (CanUndo) ActiveArea.Document.UndoStack.Undo(); }
		public bool CanRedo => !ActiveArea.ReadOnly && ActiveArea.Document.UndoStack.CanRedo;
		public void Redo() { if (CanRedo) ActiveArea.Document.UndoStack.Redo(); }
		public bool CanCut => !ActiveArea.ReadOnly && ActiveArea.SelectionLength > 0;
		public void Cut() { if (CanCut) ActiveArea.Cut(); }
		public bool CanCopy => ActiveArea.SelectionLength > 0;
		public void Copy() { ActiveArea.Copy(); UpdateEditMenu?.Invoke(this); }
		public bool CanPaste => !ActiveArea.ReadOnly && Clipboard.ContainsText();
		public void Paste() { if (CanPaste) ActiveArea.Paste(); }
		public bool CanSelectAll => ActiveArea.TextLength > 0;
		public void SelectAll() { ActiveArea.SelectAll(); UpdateEditMenu?.Invoke(this); }
		public bool CanInvertSelection => false;
		public void InvertSelection() { }
		#endregion
	}
}
