using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BulkMailer;
using BulkMailer.Tests;
using KS.DBImport;
using Xunit;

// Import of addresses and external address sources (KS.DBImport) through the program's commands
// and dialogs; a few rules through the sources opened from parameters.
public class ImportTests : TestDb
{
	public ImportTests()
	{
		File.WriteAllText(Path.Combine(Dir, "a.csv"), "Email;Name\r\na@x.de;Anna\r\nb@x.de;Bert\r\n");
	}

	UniversalDB OpenCsv()
	{
		var udb = new UniversalDB(null);
		var p = new Hashtable { ["Filename"] = Path.Combine(Dir, "a.csv"), ["Delimiter"] = ";", ["TextMarker"] = "\"", ["ConvertFromAscii"] = false, ["ColumnHeaders"] = true };
		Assert.True(udb.OpenCSV("", false, p, false));
		return udb;
	}

	// Runs a frmMain command; each step answers the next modal window it matches (i counts the steps).
	static System.Collections.Generic.List<string> Run(string cmd, params (Func<Form, bool> match, Action<Form> act)[] steps)
	{
		frmMain main = App.Main;
		int i = 0;
		return App.Ui(() => typeof(frmMain).GetMethod(cmd, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null }),
			f => { System.IO.File.AppendAllText("/tmp/j11/trace.txt", i + " " + f.GetType().Name + " " + f.Text + "\n"); if (i < steps.Length && steps[i].match(f)) steps[i++].act(f); });
	}

	static (Func<Form, bool>, Action<Form>) Step<T>(Action<T> act) where T : Form => (f => f is T, f => act((T)f));

	// Mono's file dialog: the editable combo holds the file name.
	static (Func<Form, bool>, Action<Form>) Pick(string path) => (f => f.GetType().Name == "DialogForm", f =>
	{
		All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
		((Button)f.AcceptButton).PerformClick();
	});

	static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

	// frmCSV scans the file once it is shown; OK after that.
	static (Func<Form, bool>, Action<Form>) CsvOk => (f => f is frmCSV c && c.Delimiter != "", f => { System.IO.File.AppendAllText("/tmp/j11/trace.txt", "CSV " + ((frmCSV)f).cmdOK.Enabled + ((frmCSV)f).cmdOK.Visible + ((frmCSV)f).cmdOK.CanSelect + "\n"); ((frmCSV)f).cmdOK.PerformClick(); });

	static void Choose(ComboBox c, string text) => c.SelectedIndex = c.FindStringExact(text);

	// The user assigns a database field to each source column (cboField0, 1, ...).
	static void Map(Form f, params string[] fields)
	{
		for (int i = 0; i < fields.Length; i++) Choose((ComboBox)f.Controls.Find("cboField" + i, true)[0], fields[i]);
		for (int i = 0; i < fields.Length; i++) { var c = (ComboBox)f.Controls.Find("cboField" + i, true)[0]; System.IO.File.AppendAllText("/tmp/j11/trace.txt", "MAP " + c.SelectedIndex + " " + c.Items.Count + " " + string.Join("|", c.Items.Cast<object>()) + "\n"); }
	}

	static string Scalar(string sql) => App.Ui(() => Program.AddressDB.ExecuteScalar(sql)).ToString();

	[Fact]
	public void AddressImportFromCsvWithOptionsAndErrorLog()
	{
		string csv = Path.Combine(Dir, "imp.csv");
		System.IO.File.WriteAllText(csv, "EMail;FirstName;LastName\r\nanna.imp@x.de;Anna;Muster\r\nno-mail;Bert;X\r\npeter.imp@x.de;Peter;Y\r\n");
		Run("mnuAddressImport_Click",
			Step<ImportDialog>(f => { f.cboDBMS.SelectedIndex = 3; f.cmdOpenDatabase.PerformClick(); }),
			Pick(csv), CsvOk,
			Step<ImportDialog>(f => { Map(f, "E-mail", "First name", "Last name"); f.cmdOK.PerformClick(); }),
			Step<frmImportOptions>(f => { f.chkValidEmails.Checked = true; f.chkDupes.Checked = true; f.chkSex.Checked = true; f.cmdOK.PerformClick(); }));
		Assert.Equal("2", Scalar("SELECT COUNT(*) FROM Adressen WHERE EMail LIKE '%.imp@x.de'"));
		// 1 weiblich, 2 männlich wie in frmAdressMaske und clsAnrede
		Assert.Equal("1", Scalar("SELECT Gender FROM Adressen WHERE EMail='anna.imp@x.de'"));
		Assert.Equal("2", Scalar("SELECT Gender FROM Adressen WHERE EMail='peter.imp@x.de'"));
		Assert.Contains("invalid email address", System.IO.File.ReadAllText(Program.Project.DataDir + "ImportErrors.csv"));
	}

	[Fact]
	public void CsvAsExternalSourceIsSavedAndLoadedAgain()
	{
		string csv = Path.Combine(Dir, "a.csv"), bmx = Path.Combine(Dir, "saved.bmx");
		frmMain main = App.Main;
		Run("mnuExternDBText_Click", Pick(csv), CsvOk,
			Step<frmSelectExternFields>(f => { Choose(f.cboEMail, "Email"); f.cmdOK.PerformClick(); }));
		Assert.Equal(2, App.Ui(() => Program.UDB.DS.Tables[0].Rows.Count));
		Assert.False(App.Ui(() => main.mnuAddressImport.Enabled == Janus.Windows.UI.InheritableBoolean.True));
		Assert.EndsWith("unnamed.bmx", Program.Project.dbAdressenPath);
		Run("mnuSaveExternDB_Click", Pick(bmx));
		Assert.Contains("DBType=DBFTypeText", System.IO.File.ReadAllText(bmx));
		Run("mnuExternDBsaved_Click", Pick(bmx));
		Assert.Equal(bmx, Program.Project.dbAdressenPath);
		Assert.Equal("Email", Program.DBEFields.EMail);
	}

	[Fact]
	public void CsvOpensAndReopensWithItsParameters()
	{
		UniversalDB udb = OpenCsv();
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeText, udb.dbType);
		Assert.Equal("b@x.de", udb.DS.Tables[0].Rows[1]["Email"]);
		Assert.True(udb.ReopenDatabase(udb.dbType, udb.ConnectionParams, 1));
		Assert.Single(udb.DS.Tables[0].Rows);
	}

	[Fact]
	public void GenderIsDetectedFromSalutationsAndCodes()
	{
		var g = new GenderDetection();
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("Herr"));
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGender("Mrs."));
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("2"));
		Assert.Equal(GenderDetection.Genders.Unknown, g.DetectGender("Dr."));
		string title = "Frau Dr.";
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGenderAndRemoveFromString(ref title));
		Assert.Equal("Dr.", title);
	}
}
