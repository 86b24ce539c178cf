/*
 * Builds a four-row Exclude table in a fresh database for each test, binds KSGridMain to it with
 * OpenSQL and presses toolbar items by their text, checking row position, cell values, table
 * contents and grid state. Commands that open modal dialogs block inside Click, so Answer's timer
 * acts on each dialog from the test thread's message loop. Dispose closes the form before
 * disconnecting the database and then calls the base Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BulkMailer;
using BulkMailer.BL;
using BulkMailer.Tests;
using Janus.Windows.GridEX;
using Xunit;

// The grid commands through KSGridMain's toolbar on a table of the Access stand-in. Dialogs the
// grid opens are answered by Answer(); screens need an X display (xvfb-run).
public class GridTests : TestDb
{
	readonly clsAccessDatabse db;
	readonly Form form = new Form();
	readonly KSGridMain grid = new KSGridMain();
	GridEX GRD => grid.Controls.Find("GRD", true).OfType<GridEX>().Single();

	public GridTests()
	{
		// COUNTER numbers rows 1 to 4 in insert order, so row order is anna, bert, carl, dora, and
		// the export expects ID 1 on anna.
		db = Create("grid.mdb", "CREATE TABLE Exclude (ID COUNTER PRIMARY KEY, Email VARCHAR(100), Reason VARCHAR(100))");
		foreach (string m in new[] { "anna@a.de", "bert@b.de", "carl@a.de", "dora@d.de" })
			Exec("INSERT INTO Exclude (Email, Reason) VALUES ('" + m + "', 'r')");
		grid.Dock = DockStyle.Fill;
		form.Controls.Add(grid);
		form.Show();
		// The connection is set before OpenSQL, which reads the table through it; OpenSQL must
		// report success.
		grid.OLEDBConn = db.DBConn;
		Assert.True(grid.OpenSQL("SELECT * FROM Exclude", "Exclude", "ID", false));
	}

	public override void Dispose()
	{
		form.Dispose();
		db.Disconnect();
		base.Dispose();
	}

	void Exec(string sql) => db.ExecuteUpdateSQL(sql);
	object Scalar(string sql) => db.ExecuteScalar(sql);

	/// <summary>
	/// Finds the single item with exactly that text; any other text throws rather than clicking
	/// nothing.
	/// </summary>
	void Click(string text) => form.Controls.Find("ToolBar1", true).OfType<ToolStrip>().Single()
		.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();

	// Runs act once on each dialog that opens until the grid's call returns, on the topmost first
	// (a dialog under a message box takes no Close).
	static void Answer(Action<Form> act, Action call)
	{
		// seen keeps act from running twice on a dialog that stays open across ticks.
		var seen = new System.Collections.Generic.HashSet<Form>();
		var t = new Timer { Interval = 50 };
		t.Tick += (s, e) =>
		{
			// LastOrDefault picks the most recently opened modal form, the one on top.
			Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
			if (f != null && seen.Add(f))
				act(f);
		};
		t.Start();
		try { call(); } finally { t.Dispose(); }
	}

	/// <summary>
	/// Matches a button by its text without the &amp; mnemonic marks, or by its Name such as cmdOK.
	/// </summary>
	static void Press(Form f, string text) =>
		All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text || b.Name == text).PerformClick();

	static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
		c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

	[Fact]
	public void ToolbarMovesFirstNextPreviousLast()
	{
		// With rows in insert order, Last is dora, Previous carl, and First then Next is bert.
		Click("Last record");
		Assert.Equal("dora@d.de", grid.CurrentValue("Email"));
		Click("Previous record");
		Assert.Equal("carl@a.de", grid.CurrentValue("Email"));
		Click("First record");
		Click("Next record");
		Assert.Equal("bert@b.de", grid.CurrentValue("Email"));
	}

	[Fact]
	public void EditInGridSavesToTable()
	{
		Click("Edit in grid");
		Assert.Equal(Janus.Windows.GridEX.InheritableBoolean.True, GRD.AllowEdit);
		GRD.Row = 1;
		GRD.CurrentRow.Cells["Reason"].Value = "bounce";
		GRD.UpdateData();
		Assert.Equal("bounce", Scalar("SELECT Reason FROM Exclude WHERE Email='bert@b.de'"));

		// A refused save stays pending and is written with the next one.
		Exec("CREATE UNIQUE INDEX Email ON Exclude (Email)");
		GRD.CurrentRow.Cells["Email"].Value = "anna@a.de";
		GRD.CurrentRow.Cells["Reason"].Value = "spam";
		GRD.UpdateData();
		GRD.CurrentRow.Cells["Email"].Value = "bert@b.de";
		GRD.UpdateData();
		// Restoring the address lets the next UpdateData write the held "spam" as well.
		Assert.Equal("spam", Scalar("SELECT Reason FROM Exclude WHERE Email='bert@b.de'"));
	}

	[Fact]
	public void CustomUpdateAndDeleteGoThroughTheOwner()
	{
		// Both flags send updates and deletes through the owner's events instead of the grid
		// writing them.
		grid.bCustomUpdate = grid.bCustomDelete = true;
		KSGridMain.UpdateTypes? type = null;
		grid.UpdatingRecord += (s, e) => { type = e.UpdateType; e.Cancel = true; };
		// The owner refuses anna and deletes the other rows itself.
		grid.DeletingRecord += (s, e) => { if ((string)e.Row["Email"] == "anna@a.de") e.Cancel = true; else Exec("DELETE FROM Exclude WHERE ID=" + e.Row["ID"]); };
		int after = 0;
		grid.AfterDelete += () => after++;

		grid.SelectAll();
		// Yes confirms deletion of all four; three go, anna stays, and AfterDelete fires once for
		// the whole batch.
		Answer(f => Press(f, "Yes"), () => Click("Delete"));
		Assert.Equal(1, after);
		Assert.Equal(1, GRD.RowCount);
		Assert.Equal(1, Convert.ToInt32(Scalar("SELECT Count(*) FROM Exclude")));

		// Row 0 is now anna, the only row left.
		GRD.Row = 0;
		GRD.CurrentRow.Cells["Reason"].Value = "x";
		GRD.UpdateData();
		Assert.Equal(KSGridMain.UpdateTypes.UpdateRecord, type);
		// Cancelling UpdatingRecord restores the old value.
		Assert.Equal("r", grid.CurrentValue("Reason"));   // cancelled: the change is taken back
	}

	[Fact]
	public void SearchAndSearchNext()
	{
		// Searching from row 1 (bert), the next match for "@a.de" is carl.
		GRD.Row = 1;
		Answer(f => { All(f).OfType<TextBox>().Single().Text = "@a.de"; Press(f, "OK"); System.Console.WriteLine("DIAG after OK " + Application.OpenForms.Count); }, () => Click("Search"));
		Assert.Equal("carl@a.de", grid.CurrentValue("Email"));
		// No match lies after carl, so the grid asks to wrap and Yes continues from the top to
		// anna.
		Answer(f => Press(f, "Yes"), () => Click("Search next"));   // wraps round to the start
		Assert.Equal("anna@a.de", grid.CurrentValue("Email"));
	}

	[Fact]
	public void FieldListHidesColumnAndFilterRowFilters()
	{
		// Item 2 is the third column, Reason, after ID and Email.
		Answer(f => { All(f).OfType<CheckedListBox>().Single().SetItemChecked(2, false); Press(f, "OK"); System.Console.WriteLine("DIAG after OK " + Application.OpenForms.Count); }, () => Click("Fields"));
		Assert.False(GRD.RootTable.Columns["Reason"].Visible);
		Click("Filter");
		form.Controls.Find("Email", true).OfType<TextBox>().Single().Text = "@A.de";
		// "@A.de" finds anna and carl, so the filter row matches part of the value regardless of
		// case.
		Assert.Equal(new[] { "anna@a.de", "carl@a.de" }, GRD.GetRows().Select(r => r.Cells["Email"].Value).ToArray());
		Click("Filter");
		Assert.Equal(4, GRD.RowCount);
	}

	[Fact]
	public void GroupByDraggedColumnAndRequery()
	{
		// Two rows become bounce and two keep r; Refresh requeries before grouping.
		Exec("UPDATE Exclude SET Reason='bounce' WHERE Email LIKE '%@a.de'");
		Click("Refresh");
		// The user shows the group-by box and drags the Reason header onto it.
		Click("Group");
		var box = form.Controls.Find("GroupByBox", true).Single();
		// Row index -1 gives the column header's rectangle.
		var header = GRD.GetCellDisplayRectangle(GRD.Columns["Reason"].Index, -1, false);
		// The GroupByBox centre is converted through screen coordinates into the grid's client
		// coordinates, where the mouse-up is raised.
		var drop = GRD.PointToClient(box.PointToScreen(new System.Drawing.Point(box.Width / 2, box.Height / 2)));
		// OnMouseDown and OnMouseUp are protected, so they are invoked by reflection: press on the
		// Reason header, release over the box.
		foreach (var (name, p) in new[] { ("OnMouseDown", new System.Drawing.Point(header.X + 5, header.Y + 5)), ("OnMouseUp", drop) })
			typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(GRD, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		// Grouping by Reason sorts the bounce group (anna, carl) before the r group (bert, dora).
		Assert.Equal(new[] { "anna@a.de", "carl@a.de", "bert@b.de", "dora@d.de" }, GRD.GetRows().Select(r => r.Cells["Email"].Value).ToArray());
		// Each group begins with a header band above its first row.
		Assert.Equal(new[] { true, false, true, false }, GRD.Rows.Cast<DataGridViewRow>().Select(r => r.Height > GRD.RowTemplate.Height).ToArray());
		// Collapsed, the groups show their header bands alone; expanded, their rows again.
		Click("Collapse groups");
		Assert.Equal(new[] { true, false, true, false }, GRD.Rows.Cast<DataGridViewRow>().Select(r => r.Visible).ToArray());
		Click("Expand groups");
		Assert.All(GRD.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Visible));
		Click("Group");
		// A second Group click removes the grouping.
		Assert.Equal(0, GRD.RootTable.Groups.Count);

		int before = 0, after = 0;
		grid.BeforeRequery += () => before++;
		grid.AfterRequery += () => after++;
		Exec("INSERT INTO Exclude (Email) VALUES ('emil@e.de')");
		Click("Refresh");
		Assert.Equal(5, GRD.RowCount);
		// One requery raises BeforeRequery and AfterRequery once each, hence 2.
		Assert.Equal(2, before + after);
	}

	[Fact]
	public void CsvExportWritesChosenOptions()
	{
		string csv = Path.Combine(Dir, "x.csv");
		Answer(f =>
		{
			// The options dialog opens first and gets ";" without quotes; the file dialog that
			// follows gets the path in its editable combo.
			if (f is frmCSVExportOptions o)
			{
				o.Delimiter = ";";
				((CheckBox)o.Controls.Find("chkQuotes", true)[0]).Checked = false;
				Press(f, "cmdOK");
			}
			else
			{
				All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
				Press(f, "Save");
			}
		}, () => Click("Export"));
		string[] lines = File.ReadAllLines(csv);
		// The header line holds the column names, unquoted and joined by the chosen delimiter.
		Assert.Equal("ID;Email;Reason", lines[0]);
		Assert.Equal("1;anna@a.de;r", lines[1]);
	}

	[Fact]
	public void PrintShowsPreviewOfAllPages()
	{
		// Printing opens the options dialog, then the preview, or a message box when no printer is
		// found.
		GridEXPrintDocument shown = null;
		Answer(f =>
		{
			if (f is frmGridPrintOptions)
				Press(f, "cmdOK");
			else if (f is PrintPreviewDialog d)
			{
				shown = d.Document as GridEXPrintDocument;
				d.Close();
			}
			else
				Press(f, "OK");   // without a printer the preview says "No printers are installed."
		}, () => Click("Print"));
		Assert.NotNull(shown);
		Assert.True(shown.TotalPages >= 1);
	}
}
