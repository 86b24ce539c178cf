using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BulkMailer;
using BulkMailer.Tests;
using DocumentFormat.OpenXml.Packaging;
using Xl = DocumentFormat.OpenXml.Spreadsheet;
using KS.DBImport;
using Xunit;

// Import of addresses and external address sources (KS.DBImport) through the program's commands
// and dialogs; a few rules through the sources opened from parameters.
public class ImportTests : TestDb
{
	public ImportTests()
	{
		// Two data rows; used by OpenCsv and by the external CSV source test.
		File.WriteAllText(Path.Combine(Dir, "a.csv"), "Email;Name\r\na@x.de;Anna\r\nb@x.de;Bert\r\n");
	}

	UniversalDB OpenCsv()
	{
		var udb = new UniversalDB(null);
		// Parameters OpenCSV reads: semicolons, double-quote text marker, no ASCII conversion,
		// first line as headers.
		var p = new Hashtable { ["Filename"] = Path.Combine(Dir, "a.csv"), ["Delimiter"] = ";", ["TextMarker"] = "\"", ["ConvertFromAscii"] = false, ["ColumnHeaders"] = true };
		Assert.True(udb.OpenCSV("", false, p, false));
		return udb;
	}

	// Runs a frmMain command; each step answers the next modal window it matches (i counts the steps).
	static System.Collections.Generic.List<string> Run(string cmd, params (Func<Form, bool> match, Action<Form> act)[] steps)
	{
		frmMain main = App.Main;
		int i = 0;
		// cmd is a private click handler of frmMain and is called with null sender and args; the
		// list App.Ui returns is what the tests read as the messages shown.
		return App.Ui(() => typeof(frmMain).GetMethod(cmd, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null }),
			f => { if (i < steps.Length && steps[i].match(f)) steps[i++].act(f); });
	}

	static (Func<Form, bool>, Action<Form>) Step<T>(Action<T> act) where T : Form => (f => f is T, f => act((T)f));

	// Mono's file dialog: the editable combo holds the file name.
	static (Func<Form, bool>, Action<Form>) Pick(string path) => (f => f.GetType().Name == "DialogForm", f =>
	{
		// The AcceptButton confirms the chosen file.
		All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
		((Button)f.AcceptButton).PerformClick();
	});

	static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

	// frmCSV scans the file once it is shown; OK after that.
	static (Func<Form, bool>, Action<Form>) CsvOk => (f => f is frmCSV c && !string.IsNullOrEmpty(c.Delimiter), f => Ok(f, ((frmCSV)f).cmdOK));

	// Mono ends a modal loop nested in another window's event on its DialogResult, not on Close alone.
	static void Ok(Form f, Button b)
	{
		b.PerformClick();
		// If the click left the window open, the DialogResult ends its modal loop.
		if (f.Visible) f.DialogResult = DialogResult.OK;
	}

	// A button on a page of a panel group: the user shows its page first.
	static void Press(Control b)
	{
		for (Control c = b; c != null; c = c.Parent)
			if (c is TabPage p) ((TabControl)p.Parent).SelectedTab = p;
		((Button)b).PerformClick();
	}

	/// <summary>
	/// An unknown text gives index -1, which clears the selection.
	/// </summary>
	static void Choose(ComboBox c, string text) => c.SelectedIndex = c.FindStringExact(text);

	// The user assigns a database field to each source column (cboField0, 1, ...); a combo lists the fields once it has the focus.
	static void Map(Form f, params string[] fields)
	{
		for (int i = 0; i < fields.Length; i++)
		{
			// null leaves that source column unassigned.
			if (fields[i] == null) continue;
			var c = (ComboBox)f.Controls.Find("cboField" + i, true)[0];
			// The combo lists the fields only after it has the focus, so it is focused before the
			// choice.
			c.Focus();
			Choose(c, fields[i]);
		}
	}

	// Once the source is open (and the dialog active, so the combos get the focus), its columns get combos to assign the fields; then OK.
	static (Func<Form, bool>, Action<Form>) Mapped(params string[] fields) =>
		(f => f is ImportDialog && Form.ActiveForm == f && f.Controls.Find("cboField0", true).Length > 0, f => { Map(f, fields); Ok(f, ((ImportDialog)f).cmdOK); });

	// A workbook with one sheet "Kunden"; each row's cells separated by ';'.
	static string Xlsx(string file, params string[] rows)
	{
		using (var doc = SpreadsheetDocument.Create(file, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
		{
			WorkbookPart wb = doc.AddWorkbookPart();
			var ws = wb.AddNewPart<WorksheetPart>();
			// Inline strings make a shared string table unnecessary.
			ws.Worksheet = new Xl.Worksheet(new Xl.SheetData(rows.Select(r => new Xl.Row(r.Split(';').Select(v => new Xl.Cell { DataType = Xl.CellValues.InlineString, InlineString = new Xl.InlineString(new Xl.Text(v)) })))));
			// The sheet name becomes the table name of the source (see the Tablename assert).
			wb.Workbook = new Xl.Workbook(new Xl.Sheets(new Xl.Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Kunden" }));
		}
		return file;
	}

	static (Func<Form, bool>, Action<Form>) ExternFields(string email) => Step<frmSelectExternFields>(f => { Choose(f.cboEMail, email); Ok(f, f.cmdOK); });

	/// <summary>
	/// First row of the first table of the current external source.
	/// </summary>
	static object Cell(string column) => App.Ui(() => Program.UDB.DS.Tables[0].Rows[0][column]);

	/// <summary>
	/// ToString, since the scalar's type depends on the column.
	/// </summary>
	static string Scalar(string sql) => App.Ui(() => Program.AddressDB.ExecuteScalar(sql)).ToString();

	[Fact]
	public void AddressImportFromCsvWithOptionsAndErrorLog()
	{
		string csv = Path.Combine(Dir, "imp.csv");
		// "no-mail" fails the validity check, so 2 of 3 rows are imported and the error log names
		// it.
		System.IO.File.WriteAllText(csv, "EMail;FirstName;LastName\r\nanna.imp@x.de;Anna;Muster\r\nno-mail;Bert;X\r\npeter.imp@x.de;Peter;Y\r\n");
		// Index 3 of cboDBMS is followed by the file dialog and frmCSV, so it picks a text file.
		Run("mnuAddressImport_Click",
			Step<ImportDialog>(f => { f.cboDBMS.SelectedIndex = 3; f.cmdOpenDatabase.PerformClick(); }),
			Pick(csv), CsvOk,
			Mapped("E-mail", "First name", "Last name"),
			Step<frmImportOptions>(f => { f.chkValidEmails.Checked = true; f.chkDupes.Checked = true; f.chkSex.Checked = true; f.cmdOK.PerformClick(); }));
		Assert.Equal("2", Scalar("SELECT COUNT(*) FROM Adressen WHERE EMail LIKE '%.imp@x.de'"));
		// 1 weiblich, 2 männlich wie in frmAdressMaske und clsAnrede
		Assert.Equal("1", Scalar("SELECT Gender FROM Adressen WHERE EMail='anna.imp@x.de'"));
		Assert.Equal("2", Scalar("SELECT Gender FROM Adressen WHERE EMail='peter.imp@x.de'"));
		Assert.Contains("invalid email address", System.IO.File.ReadAllText(Program.Project.DataDir + "ImportErrors.csv"));
	}

	[Fact]
	public void ExclusionListImportFromCsv()
	{
		string csv = Path.Combine(Dir, "ex.csv");
		System.IO.File.WriteAllText(csv, "EMail;Name\r\nex1.imp@x.de;A\r\nex2.imp@x.de;B\r\n");
		Run("mnuExcludeImport_Click",
			Step<ImportDialog>(f => { f.cboDBMS.SelectedIndex = 3; f.cmdOpenDatabase.PerformClick(); }),
			Pick(csv), CsvOk, Mapped("E-mail"));
		Assert.Equal("2", App.Ui(() => Program.ExcludeDB.ExecuteScalar("SELECT COUNT(*) FROM Exclude WHERE Email LIKE 'ex_.imp@x.de'")).ToString());
		// The error log is free again for the next import, which creates it anew.
		System.IO.File.Open(Program.Project.DataDir + "ImportErrors.csv", FileMode.Open, FileAccess.Write, FileShare.Read).Dispose();
	}

	[Fact]
	public void AccessTableAsExternalSource()
	{
		// Disconnected so that the file is not held open while the program opens it.
		Create("ext.mdb", "CREATE TABLE Kunden (Mail TEXT(100), Name TEXT(50))", "INSERT INTO Kunden VALUES ('k@x.de', 'K')").Disconnect();
		Run("mnuExternDBAccess_Click", Pick(Path.Combine(Dir, "ext.mdb")),
			Step<frmSelectExternFields>(f => { Choose(f.cboEMail, "Mail"); Ok(f, f.cmdOK); }));
		Assert.Equal("k@x.de", App.Ui(() => Program.UDB.DS.Tables[0].Rows[0]["Mail"]));
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeAccess, Program.UDB.dbType);
		Assert.Equal("Mail", Program.DBEFields.EMail);
	}

	[Fact]
	public void OutlookContactsAsExternalSource()
	{
		string xml = Path.Combine(Dir, "outlook.xml");
		System.IO.File.WriteAllText(xml, "<Outlook><Folder Name=\"Personal Folders\"><Folder Name=\"Contacts\" Type=\"Contact\"><Contact FirstName=\"Hans\" LastName=\"Meier\" Email1Address=\"h@x.de\" Gender=\"2\"/></Folder></Folder></Outlook>");
		// Set for the whole process, so it remains set for later tests in the same run.
		Environment.SetEnvironmentVariable("BULKMAILER_OUTLOOK_CONTACTS", xml);
		// Waits until the folder tree is filled before checking all folders.
		Run("mnuExternDBOutlook_Click", (f => f is frmSelectOutlookContactFolder o && o.TV.Nodes.Count > 0, f =>
		{
			var o = (frmSelectOutlookContactFolder)f;
			o.cmdCheckAll.PerformClick();
			Ok(o, o.cmdOK);
		}));
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeOutlook, Program.UDB.dbType);
		Assert.Equal("h@x.de", App.Ui(() => Program.UDB.DS.Tables[0].Rows[0]["Email"]));
		// An external source that has not been saved yet has the path "unnamed.bmx".
		Assert.EndsWith("unnamed.bmx", Program.Project.dbAdressenPath);
	}

	[Fact]
	public void SharePointListAsExternalSource()
	{
		string xml = Path.Combine(Dir, "sp.xml");
		System.IO.File.WriteAllText(xml, "<SharePoint><List Title=\"Contacts\" Description=\"\" ServerTemplate=\"105\" Hidden=\"False\"><Field Name=\"Title\"/><Field Name=\"Email\"/><Row ows_ID=\"1\" ows_Title=\"Meier\" ows_Email=\"m@x.de\"/></List></SharePoint>");
		Environment.SetEnvironmentVariable("BULKMAILER_SHAREPOINT_DATA", xml);
		var msgs = Run("mnuExternDBSharePoint_Click", Step<frmSelectSharePointFolder>(f =>
		{
			f.txtSPServer.Text = "http://sharepoint.local";
			// Folders must be fetched before Import can run.
			foreach (string b in new[] { "cmdGetFolders", "cmdImport" })
				Press(f.Controls.Find(b, true)[0]);
			if (f.Visible) f.DialogResult = DialogResult.OK;
		}));
		// No message boxes appear on the way.
		Assert.Empty(msgs);
		Assert.Equal(UniversalDB.DBFTypes.DBFSharePoint, Program.UDB.dbType);
		Assert.Equal("m@x.de", App.Ui(() => Program.UDB.DS.Tables[0].Rows[0]["Email"]));
	}

	[Fact]
	public void KSCRMContactsFromTheCommandLine()
	{
		string xml = Path.Combine(Dir, "crm.xml");
		System.IO.File.WriteAllText(xml, "<Contacts><Contact><Email>c@x.de</Email><Salutation>Herr</Salutation></Contact></Contacts>");
		frmMain main = App.Main;
		// Every window the load opens is closed; none may report a message.
		Assert.Empty(App.Ui(() => main.ucAdressen1.LoadKSCRMContacts(xml), f => f.Close()));
		var grid = main.ucAdressen1.grdAdressen.GRD;
		Assert.Equal("c@x.de", App.Ui(() => ((DataView)grid.DataSource).Table.Rows[0]["Email"]));
		// Contacts from this source are shown read-only.
		Assert.Equal(Janus.Windows.GridEX.InheritableBoolean.False, grid.AllowEdit);
	}

	[Fact]
	public void CsvAsExternalSourceIsSavedAndLoadedAgain()
	{
		string csv = Path.Combine(Dir, "a.csv"), bmx = Path.Combine(Dir, "saved.bmx");
		frmMain main = App.Main;
		var msgs = Run("mnuExternDBText_Click", Pick(csv), CsvOk,
			Step<frmSelectExternFields>(f => { Choose(f.cboEMail, "Email"); Ok(f, f.cmdOK); }));
		Assert.Empty(msgs);
		Assert.Equal(2, App.Ui(() => Program.UDB.DS.Tables[0].Rows.Count));
		// Address import is disabled while an external source is active.
		Assert.False(App.Ui(() => main.mnuAddressImport.Enabled == Janus.Windows.UI.InheritableBoolean.True));
		Assert.EndsWith("unnamed.bmx", Program.Project.dbAdressenPath);
		Run("mnuSaveExternDB_Click", Pick(bmx));
		// The saved file records the source type.
		Assert.Contains("DBType=DBFTypeText", System.IO.File.ReadAllText(bmx));
		Run("mnuExternDBsaved_Click", Pick(bmx));
		Assert.Equal(bmx, Program.Project.dbAdressenPath);
		Assert.Equal("Email", Program.DBEFields.EMail);
		// A start with the saved source opens it before the address tab is first shown: the grid's New stays off.
		main = App.Restart(f => f.Close());
		Assert.Equal(2, App.Ui(() => Program.UDB.DS.Tables[0].Rows.Count));
		App.Wait(() => App.Ui(() => { main.SelectTab(frmMain.enuTabPages.Addresses); return main.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Addresses; }));
		Assert.Equal(Janus.Windows.UI.InheritableBoolean.False, App.Ui(() => main.ucAdressen1.grdAdressen.cmdNewRecord.Visible));
		// Eine andere .bmx über Datei > Öffnen: geladen wird die gewählte.
		string other = Path.Combine(Dir, "other.bmx");
		File.WriteAllText(Path.Combine(Dir, "c.csv"), "Email;Name\r\nc@x.de;Carl\r\n");
		// A copy that points at c.csv, which has one row, so the row count shows which file was
		// loaded.
		File.WriteAllText(other, File.ReadAllText(bmx).Replace("a.csv", "c.csv"));
		Run("mnuOpenAddressDB_Click", Pick(other));
		Assert.Equal(1, App.Ui(() => Program.UDB.DS.Tables[0].Rows.Count));
		Assert.Equal(other, Program.Project.dbAdressenPath);
	}

	[Fact]
	public void CsvOpensAndReopensWithItsParameters()
	{
		UniversalDB udb = OpenCsv();
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeText, udb.dbType);
		Assert.Equal("b@x.de", udb.DS.Tables[0].Rows[1]["Email"]);
		// Reopened with 1 as the last argument, the source holds a single row.
		Assert.True(udb.ReopenDatabase(udb.dbType, udb.ConnectionParams, 1));
		Assert.Single(udb.DS.Tables[0].Rows);
	}

	[Fact]
	public void GenderIsDetectedFromSalutationsAndCodes()
	{
		var g = new GenderDetection();
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("Herr"));
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGender("Mrs."));
		// "2" counts as male, as in the import test above.
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("2"));
		Assert.Equal(GenderDetection.Genders.Unknown, g.DetectGender("Dr."));
		string title = "Frau Dr.";
		// The salutation is removed from the text and the rest is kept.
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGenderAndRemoveFromString(ref title));
		Assert.Equal("Dr.", title);
		// Vornamen: Firstnames.mdb entsteht aus Firstnames.csv neben dem Programm.
		using (var names = new clsFirstnames())
		{
			// Hyphenated names and lowercase spellings are both recognised.
			Assert.Equal(Genders.female, names.GetGeschlecht("Anna-Lena"));
			Assert.Equal(Genders.male, names.GetGeschlecht("peter"));
			Assert.Equal(Genders.unknown, names.GetGeschlecht("Xyzzy"));
		}
	}

	[Fact]
	public void ExcelSheetAsExternalSource()
	{
		Run("mnuExternDBExcel_Click", Pick(Xlsx(Path.Combine(Dir, "ext.xlsx"), "Mail;Name", "x@x.de;X")), ExternFields("Mail"));
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeExcel, Program.UDB.dbType);
		Assert.Equal("x@x.de", Cell("Mail"));
		Assert.Equal("Kunden", Program.UDB.Tablename);
	}

	[Fact]
	public void DataLinkAsExternalSource()
	{
		Create("link.mdb", "CREATE TABLE T (Mail TEXT(100))", "INSERT INTO T VALUES ('d@x.de')").Disconnect();
		Run("mnuExternDBDatenlink_Click", (f => f.Text == "Data Link Properties", f =>
		{
			// Typed into the dialog's first text box.
			All(f).OfType<TextBox>().First().Text = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=" + Path.Combine(Dir, "link.mdb");
			((Button)f.AcceptButton).PerformClick();
		}), ExternFields("Mail"));
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeDatalink, Program.UDB.dbType);
		Assert.Equal("d@x.de", Cell("Mail"));
	}

	[Fact]
	public void SqlServerThatCannotBeReachedKeepsTheSource()
	{
		var before = Program.UDB?.dbType;
		var msgs = Run("mnuExternDBMSSqlServer_Click", (f => f.Text == "SQL Server", f =>
		{
			// Server and port in SQL Server's "host,port" form; nothing answers on port 1 of
			// loopback.
			All(f).OfType<TextBox>().First().Text = "127.0.0.1,1";
			((Button)f.AcceptButton).PerformClick();
		}));
		// Exactly one message box, and the previous source type stays.
		Assert.Single(msgs);
		Assert.Equal(before, Program.UDB.dbType);
	}

	[Fact]
	public void WindowsContactsAsExternalSource()
	{
		string dir = Path.Combine(Dir, "Contacts", "Work");
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "w.contact"), "<c:contact xmlns:c=\"http://schemas.microsoft.com/Contact\"><c:EmailAddressCollection><c:EmailAddress><c:Address>w@x.de</c:Address></c:EmailAddress></c:EmailAddressCollection></c:contact>");
		// Monos Ordnerdialog: der Pfad, den der Anwender im Baum wählt, landet im Dialog.
		Run("mnuExternDBWindowsContacts_Click", (f => f.GetType().Name == "DialogForm", f =>
		{
			TreeView tv = All(f).OfType<TreeView>().First();
			((FolderBrowserDialog)tv.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tv)).SelectedPath = Path.GetDirectoryName(dir);
			All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		}));
		Assert.Equal(UniversalDB.DBFTypes.DBFWindowsContacts, Program.UDB.dbType);
		Assert.Equal("w@x.de", Cell("Email"));
		Assert.Equal("Work", Cell("Folder"));
	}

	[Fact]
	public void AddressImportFromAccessTableAndExcelSheet()
	{
		Create("imp.mdb", "CREATE TABLE Kunden (Mail TEXT(100), Vorname TEXT(50))", "INSERT INTO Kunden VALUES ('acc.imp@x.de', 'Anna')").Disconnect();
		Xlsx(Path.Combine(Dir, "imp.xlsx"), "Mail;Vorname", "xls.imp@x.de;Bert");
		// Index 0 is used for the .mdb and 1 for the .xlsx; neither shows frmCSV.
		foreach (var (i, file) in new[] { (0, "imp.mdb"), (1, "imp.xlsx") })
			Run("mnuAddressImport_Click",
				Step<ImportDialog>(f => { f.cboDBMS.SelectedIndex = i; f.cmdOpenDatabase.PerformClick(); }),
				Pick(Path.Combine(Dir, file)), Mapped("E-mail", "First name"),
				Step<frmImportOptions>(f => f.cmdOK.PerformClick()));
		Assert.Equal("Anna", Scalar("SELECT FirstName FROM Adressen WHERE EMail='acc.imp@x.de'"));
		Assert.Equal("Bert", Scalar("SELECT FirstName FROM Adressen WHERE EMail='xls.imp@x.de'"));
	}

	[Fact]
	public void AddressImportFromTheWindowsAddressBook()
	{
		string xml = Path.Combine(Dir, "wab.xml");
		File.WriteAllText(xml, "<WAB><Contact Name_EMail=\"wab.imp@x.de\" Name_FirstName=\"Wera\" Personal_Gender=\"1\"/></WAB>");
		Environment.SetEnvironmentVariable("BULKMAILER_WAB_FILE", xml);
		// The user sees the import finished when it reports how many addresses it took; the row is read after that.
		Assert.Contains(string.Format(BulkMailer.Properties.Resources.S6, 1, 1) + "\r\n", Run("mnuAddressImport_Click",
			Step<ImportDialog>(f => { f.cboDBMS.SelectedIndex = 4; f.cmdOpenDatabase.PerformClick(); }),
			Step<frmSelectWab>(f => Ok(f, f.cmdOK)), Mapped("E-mail", null, "First name"),
			Step<frmImportOptions>(f => f.cmdOK.PerformClick())));
		Assert.Equal("Wera", Scalar("SELECT FirstName FROM Adressen WHERE EMail='wab.imp@x.de'"));
	}
}
