using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BulkMailer;
using BulkMailer.Tests;
using Xunit;

// Commands of the exclusion list, started from frmMain's commands and the grid's toolbar; dialogs answered as a user would.
public class ExcludeTests
{
	static frmMain M => App.Main;
	static ucExclude Uc => M.ucExclude1;
	const BindingFlags NB = BindingFlags.NonPublic | BindingFlags.Instance;

	public ExcludeTests()
	{
		frmMain m = App.Main;
		// The grid and the commands below need the Exclude tab to be selected, so this waits until
		// it is.
		App.Wait(() => App.Ui(() => { m.SelectTab(frmMain.enuTabPages.Exclude); return m.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Exclude; }));
	}

	// Ruft einen privaten Handler (von frmMain oder dem Raster) auf und beantwortet jeden Dialog einmal; ein Fehler in answer wird danach geworfen.
	static System.Collections.Generic.List<string> Cmd(object target, string name, Action<Form> answer = null, DialogResult msg = DialogResult.Yes)
	{
		Exception err = null;
		// A form that is reported again is answered only the first time.
		var seen = new System.Collections.Generic.HashSet<Form>();
		// Each handler is named after its command with _Click and receives null for both sender
		// and args.
		var texts = App.Ui(() => target.GetType().GetMethod(name + "_Click", NB).Invoke(target, new object[] { null, null }),
			f => { if (seen.Add(f)) try { (answer ?? (x => x.Close()))(f); } catch (Exception ex) { err = err ?? ex; f.Close(); } }, msg);
		// The error is rethrown with its original stack trace, after the handler has returned.
		if (err != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(err).Throw();
		return texts;
	}

	static object Scalar(string sql) => App.Ui(() => Program.ExcludeDB.ExecuteScalar(sql));
	static void Exec(string sql) => App.Ui(() => Program.ExcludeDB.ExecuteUpdateSQL(sql));
	static long Count(string where) => Convert.ToInt64(Scalar("select count(*) from Exclude where " + where));

	static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
		c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
	static void Press(Form f, string name) => ((IButtonControl)All(f).First(c => c.Name == name)).PerformClick();

	static string[] Shown() => App.Ui(() => Enumerable.Range(0, Uc.grdExclude.GRD.RowCount)
		.Select(i => Uc.grdExclude.GRD.GetRow(i).Cells["Email"].Value as string).ToArray());

	// Mono's Dateidialog: Dateiname eintragen und Öffnen/Speichern drücken.
	static void AnswerFile(Form f, string path)
	{
		// The dialog form holds its FileDialog in a private field, and the first one found is
		// used.
		var fd = f.GetType().GetFields(NB).Select(x => x.GetValue(f)).OfType<FileDialog>().First();
		((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", NB).GetValue(fd)).Text = path;
		((Button)typeof(FileDialog).GetField("openSaveButton", NB).GetValue(fd)).PerformClick();
	}

	// Neu und Bearbeiten speichern die Maske; eine schon gesperrte Adresse wird beim Anlegen abgewiesen.
	[Fact]
	public void NewAndEditSaveTheMaskAndNewRefusesADuplicate()
	{
		// A null address means editing the current row; otherwise a new entry is created.
		Action<string, string> fill = (mail, reason) => Cmd(M, mail == null ? "mnuExcludeEdit" : "mnuExcludeNew", f =>
		{
			var d = (frmExcludeMaske)f;
			// Assigning Text leaves Modified false, so it is set as typing would set it.
			if (mail != null) { d.txtEmail.Text = mail; d.txtEmail.Modified = true; }
			d.txtReason.Text = reason; d.txtReason.Modified = true;
			Press(d, "cmdOK");
			// The mask normally closes itself on OK and is closed here only if it stayed open.
			if (d.Visible) d.Close();
		});
		fill("new@f1.de", "first");
		Assert.Equal("new@f1.de", App.Ui(() => Uc.grdExclude.CurrentValue("Email")));
		fill(null, "second");
		Assert.Equal("second", Scalar("select Reason from Exclude where Email='new@f1.de'"));
		var texts = Cmd(M, "mnuExcludeNew", f =>
		{
			var d = (frmExcludeMaske)f;
			d.txtEmail.Text = "new@f1.de"; d.txtEmail.Modified = true;
			Press(d, "cmdOK");
			d.Close();
		});
		// The duplicate produces exactly one message, EXMS4.
		Assert.Equal(new[] { BulkMailer.Properties.Resources.EXMS4 }, texts);
		Assert.Equal(1L, Count("Email='new@f1.de'"));
	}

	// Lädt das Raster neu und markiert die Zeilen dieser Adressen.
	static void Select(params string[] mails) => App.Ui(() =>
	{
		// Requeries first so that row indexes match the current table.
		Uc.Requery();
		var g = Uc.grdExclude.GRD;
		g.SelectedItems.Clear();
		for (int i = 0; i < g.RowCount; i++)
			if (mails.Contains(g.GetRow(i).Cells["Email"].Value as string)) g.SelectedItems.Add(i);
	});

	[Fact]
	public void DeleteRemovesTheSelectedEntries()
	{
		// Each test uses its own domain because all the tests share one exclusion database.
		foreach (string m in new[] { "a@f2.de", "b@f2.de", "keep@f2.de" }) Exec("INSERT INTO Exclude (Email) VALUES ('" + m + "')");
		Select("a@f2.de", "b@f2.de");
		Cmd(M, "mnuExcludeDelete");
		Assert.Equal(new[] { 0L, 0L, 1L }, new[] { "a", "b", "keep" }.Select(n => Count("Email='" + n + "@f2.de'")));
		Assert.DoesNotContain("a@f2.de", Shown());
	}

	[Fact]
	public void ExportWritesTheListToCsv()
	{
		Exec("INSERT INTO Exclude (Email, Reason) VALUES ('x@f4.de', 'Unsubscribe')");
		App.Ui(() => Uc.Requery());
		string file = Path.Combine(Path.GetTempPath(), "f4" + Guid.NewGuid().ToString("N") + ".csv");
		try
		{
			Cmd(M, "mnuExcludeExport", f =>
			{
				if (f is frmCSVExportOptions o)
				{
					o.Delimiter = ";"; o.chkQuotes.Checked = o.chkFieldnames.Checked = o.optColumnsAll.Checked = true;
					Press(o, "cmdOK");
				}
				else AnswerFile(f, file);
			});
			string[] lines = File.ReadAllLines(file);
			Assert.Contains("\"EMail\";\"Reason\"", lines[0]);
			Assert.Contains(lines, l => l.Contains("\"x@f4.de\";\"Unsubscribe\""));
			// One header line plus one line for every entry in the whole table.
			Assert.Equal(Count("1=1") + 1, lines.Length);
		}
		finally { File.Delete(file); }
	}

	// Neue Sperrliste anlegen und öffnen, dann die vorige wieder öffnen.
	[Fact]
	public void NewExcludeDatabaseIsCreatedAndOpenedAndTheOldOneReopens()
	{
		// Kept so that the original list can be reopened for the tests that follow.
		string old = Program.Project.dbExcludePath;
		Exec("INSERT INTO Exclude (Email) VALUES ('old@f5.de')");
		string file = Path.Combine(Path.GetTempPath(), "f5" + Guid.NewGuid().ToString("N") + ".mdb");
		try
		{
			Cmd(M, "mnuNewExcludeDB", f => AnswerFile(f, file));
			Assert.Equal(file, Program.Project.dbExcludePath);
			// The new database starts empty.
			Assert.Equal(0L, Count("Email='old@f5.de'"));
			Cmd(M, "mnuOpenExcludeDB", f => AnswerFile(f, old));
			Assert.Equal(old, Program.Project.dbExcludePath);
			Assert.Equal(1L, Count("Email='old@f5.de'"));
		}
		finally { File.Delete(file); }
	}

	// Einfache Suche (Select des Rasters), dann erweiterte Suche (SelectExtended), dann "alle zeigen".
	[Fact]
	public void SearchAndExtendedSearchFilterTheGrid()
	{
		Exec("INSERT INTO Exclude (Email, Reason) VALUES ('a@f6s.de', 'one')");
		Exec("INSERT INTO Exclude (Email, Reason) VALUES ('b@f6s.de', 'two')");
		var grid = Uc.grdExclude;
		Cmd(grid, "cmdSelect", f =>
		{
			var d = (frmSearchExclude)f;
			d.txtEmail.Text = "f6s.de";
			Press(d, "cmdOK");
		});
		Assert.Equal(new[] { "a@f6s.de", "b@f6s.de" }, Shown().OrderBy(m => m));
		Cmd(grid, "cmdSelectExtended", f =>
		{
			var d = (frmSelectExtended)f;
			// The Reason field is picked by its displayed text, not by a fixed index.
			for (int i = 0; i < d.cboFeld.Items.Count; i++)
				if (d.cboFeld.Items[i].Text == "Reason") d.cboFeld.SelectedIndex = i;
			d.cboOperator.SelectedIndex = 0;
			d.txtWert.Text = "two";
			// cmdAdd adds the condition to the list, and OK then applies it.
			Press(d, "cmdAdd");
			Press(d, "cmdOK");
		});
		// Other entries may also match, so only this test's domain is compared.
		Assert.Equal(new[] { "b@f6s.de" }, Shown().Where(m => m.EndsWith("f6s.de")));
		Cmd(grid, "cmdSelectAll");
		Assert.True(Shown().Length > 2);
	}

	// Navigator: die Auswahl nach Grund filtert das Raster; "andere" trifft keine Einträge ohne Grund.
	[Theory]
	[InlineData("radSelectBounce", "bounce")]
	[InlineData("radSelectUnsubscribe", "unsub")]
	[InlineData("radSelectOther", "other")]
	[InlineData("radSelectWithoutReason", "none")]
	public void ReasonFilterShowsOnlyThatReason(string radio, string expected)
	{
		// Rows are inserted only once because all cases of the theory share the database.
		if (Count("Email like '%@f6r.de'") == 0)
			foreach (string s in new[] { "'bounce@f6r.de', 'Bouncemail'", "'unsub@f6r.de', 'Unsubscribe'", "'other@f6r.de', 'x'", "'none@f6r.de', NULL" })
				Exec("INSERT INTO Exclude (Email, Reason) VALUES (" + s + ")");
		var sel = M.ucExcludeSelection1;
		// The radio button is a private field of the selection control.
		App.Ui(() => ((Janus.Windows.EditControls.UIRadioButton)sel.GetType().GetField(radio, NB).GetValue(sel)).Checked = true);
		try
		{
			// The grid refreshes some time after the radio changes, so this polls until exactly
			// one test row shows.
			App.Wait(() => Shown().Count(m => m.EndsWith("@f6r.de")) == 1);
			Assert.Equal(new[] { expected + "@f6r.de" }, Shown().Where(m => m.EndsWith("@f6r.de")));
		}
		finally { App.Ui(() => { sel.ResetSearch(); Uc.Requery(); }); }
	}
}
