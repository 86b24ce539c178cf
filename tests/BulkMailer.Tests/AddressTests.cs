using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BulkMailer;
using BulkMailer.Tests;
using Xunit;

// Commands of the internal address database, started from frmMain's commands; dialogs answered as a user would.
public class AddressTests
{
	static frmMain M => App.Main;
	static ucAdressen Uc => M.ucAdressen1;

	// Die Registerkarte Adressen zeigen (der Wechsel wartet, bis der Mailing-Baum ihn zulässt); erst dann lädt ucAdressen.
	public AddressTests()
	{
		frmMain m = App.Main;
		App.Wait(() => App.Ui(() => { m.SelectTab(frmMain.enuTabPages.Addresses); return m.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Addresses; }));
	}

	// Ruft den (privaten) Befehls-Handler von frmMain auf und beantwortet die Dialoge; ein Fehler in answer schließt den Dialog und wird danach geworfen.
	static System.Collections.Generic.List<string> Cmd(string name, Action<Form> answer = null, DialogResult msg = DialogResult.Yes)
	{
		Exception err = null;
		var seen = new System.Collections.Generic.HashSet<Form>();
		var texts = App.Ui(() => typeof(frmMain).GetMethod(name + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(M, new object[] { null, null }),
			f => { if (seen.Add(f)) try { (answer ?? (x => x.Close()))(f); } catch (Exception ex) { err = err ?? ex; f.Close(); } }, msg);
		if (err != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(err).Throw();
		return texts;
	}

	static object Scalar(string sql) => App.Ui(() => Program.AddressDB.ExecuteScalar(sql));
	static void Exec(string sql) => App.Ui(() => Program.AddressDB.ExecuteUpdateSQL(sql));

	static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
		c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
	static T Ctl<T>(Form f, string name) where T : Control => All(f).OfType<T>().First(c => c.Name == name);
	static void Press(Form f, string name) => ((IButtonControl)Ctl<Control>(f, name)).PerformClick();

	// Ein Mausklick mitten in die Zelle, wie ihn das Raster vom Fenstersystem bekommt; ctrl: bei gedrückter Strg-Taste.
	static void Click(DataGridView g, string col, int row, bool ctrl = false)
	{
		const BindingFlags nb = BindingFlags.NonPublic | BindingFlags.Instance;
		object kb = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		var keys = (byte[])kb.GetType().GetField("key_state_table", nb).GetValue(kb);
		keys[(int)Keys.ControlKey] = (byte)(ctrl ? 0x80 : 0);
		try
		{
			int c = g.Columns[col].Index;
			if (g.GetCellDisplayRectangle(c, row, false).IsEmpty) g.FirstDisplayedScrollingRowIndex = row;
			var r = g.GetCellDisplayRectangle(c, row, false);
			var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
			foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnClick", "OnMouseClick" })
				typeof(Control).GetMethod(m, nb).Invoke(g, new object[] { e });
		}
		finally { keys[(int)Keys.ControlKey] = 0; }
	}

	// Schaltet "Edit in grid" des Adressrasters ein, wie dessen Knopf (auf dem UI-Thread).
	static void EditInGrid()
	{
		Uc.grdAdressen.cmdEditGrid.Checked = Janus.Windows.UI.InheritableBoolean.True;
		typeof(KSGridMain).GetMethod("cmdEditGrid_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Uc.grdAdressen, new object[] { null, null });
	}

	// Die Mitte eines Rechtecks von c auf dem Bildschirm, für die Maus.
	static System.Drawing.Point Middle(Control c, System.Drawing.Rectangle r) => c.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
	// Die Tasten, die text tippen, dann die Taste end (X-Tastennamen für App.Keys).
	static string[] Typed(string text, string end) => text.Select(c => c.ToString()).Concat(new[] { end }).ToArray();

	static int RowOf(Janus.Windows.GridEX.GridEX g, string col, object value) =>
		g.GetRows().Single(r => Equals(Convert.ToString(r.Cells[col].Value), Convert.ToString(value))).RowIndex;
	static string[] Selected() => App.Ui(() => Uc.grdAdressen.GRD.SelectedItems.Cast<Janus.Windows.GridEX.GridEXSelectedItem>()
		.Select(s => s.GetRow().Cells["EMail"].Value as string).ToArray());

	static int AddAddress(string mail, string last = "")
	{
		Exec("INSERT INTO Adressen (EMail, LastName, Gruppe) VALUES ('" + mail + "', '" + last + "', 1)");
		return Convert.ToInt32(Scalar("select ID from Adressen where EMail='" + mail + "'"));
	}

	[Fact]
	public void NewAddressSearchesFirstThenSavesTheForm()
	{
		Exec("INSERT INTO Verteiler (Verteiler) VALUES ('Search list')");
		Cmd("mnuAddressNew", f =>
		{
			if (f is frmDBSElectDlg d)
			{
				d.txtSearch.Text = "nobody@b5.de";
				Press(d, "cmdSearch");
				Assert.Equal(0, d.lvResult.Items.Count);
				Press(d, "cmdNew");
			}
			else if (f is frmAdressMaske m)
			{
				Assert.Equal("nobody@b5.de", All(m).OfType<Janus.Windows.GridEX.EditControls.EditBox>().First(c => c.Text == "nobody@b5.de").Text);
				m.cboGender.SelectedIndex = 1;
				m.lstVerteiler.SetItemChecked(m.lstVerteiler.Items.Count - 1, true);
				Press(m, "cmdOK");
			}
		});
		int id = Convert.ToInt32(Scalar("select ID from Adressen where EMail='nobody@b5.de'"));
		Assert.Equal(2, Convert.ToInt32(Scalar("select Gender from Adressen where ID=" + id)));
		Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from Adressen2Verteiler where AdresseID=" + id)));
	}

	// Lädt das Raster neu und markiert die Zeilen dieser Adressen.
	static void Select(params string[] mails)
	{
		int n = 0;
		var texts = App.Ui(() =>
		{
			Uc.Requery();
			var g = Uc.grdAdressen.GRD;
			g.SelectedItems.Clear();
			for (int i = 0; i < g.RowCount; i++)
				if (mails.Contains(g.GetRow(i).Cells["EMail"].Value as string)) g.SelectedItems.Add(i);
			n = g.SelectedItems.Count;
		}, f => f.Close());
		Assert.True(texts.Count == 0, string.Join("|", texts));
		Assert.Equal(mails.Length, n);
	}

	[Fact]
	public void DeleteRemovesTheSelectedAddresses()
	{
		AddAddress("del1@b6.de"); AddAddress("del2@b6.de"); AddAddress("keep@b6.de");
		Select("del1@b6.de", "del2@b6.de");
		Cmd("mnuAddressDelete");
		Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from Adressen where EMail like '%@b6.de'")));
	}

	// Zwei nicht benachbarte Zeilen, mit Strg+Klick markiert; nach dem Neuladen bleibt die Auswahl, wie sie war.
	[Fact]
	public void MoveToGroupSetsTheGroupOfTheSelection()
	{
		Exec("INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('Moved group', 0)");
		AddAddress("a@b8.de"); AddAddress("skip@b8.de"); AddAddress("b@b8.de");
		Select();
		App.Ui(() =>
		{
			var g = Uc.grdAdressen.GRD;
			Click(g, "EMail", RowOf(g, "EMail", "a@b8.de"));
			Click(g, "EMail", RowOf(g, "EMail", "b@b8.de"), ctrl: true);
		});
		Assert.Equal(new[] { "a@b8.de", "b@b8.de" }, Selected());
		var texts = Cmd("mnuAddressMoveGroup", f =>
		{
			var d = (frmSelectGroup)f;
			for (int i = 0; i < d.cboGroup.Items.Count; i++)
				if (d.cboGroup.Items[i].Text == "Moved group") d.cboGroup.SelectedIndex = i;
			Press(d, "cmdOK");
		});
		Assert.Contains(texts, t => t.Contains("Moved group"));
		Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from Adressen a inner join Gruppen g on a.Gruppe=g.ID where g.Gruppe='Moved group'")));
		Assert.Equal(new[] { "a@b8.de", "b@b8.de" }, Selected());
	}

	// Verteiler bzw. Interessen: angehakte Listen werden zugewiesen, abgehakte entfernt, unberührte bleiben.
	[Theory]
	[InlineData("mnuAddressMoveDistribution", "Verteiler", "Verteiler", "Adressen2Verteiler", "VerteilerID")]
	[InlineData("mnuAddressMoveInterest", "Interessen", "Interesse", "Adressen2Interessen", "InteresseID")]
	public void AssignListsAddsAndRemovesLinks(string cmd, string table, string col, string link, string linkCol)
	{
		string tag = table + Guid.NewGuid().ToString("N").Substring(0, 6);
		foreach (string n in new[] { "add", "del", "keep" })
			Exec("INSERT INTO " + table + " (" + col + ") VALUES ('" + tag + n + "')");
		Func<string, int> id = n => Convert.ToInt32(Scalar("select ID from " + table + " where " + col + "='" + tag + n + "'"));
		int a = AddAddress("a@" + tag + ".de"), b = AddAddress("b@" + tag + ".de");
		foreach (int adr in new[] { a, b })
			foreach (string n in new[] { "del", "keep" })
				Exec("INSERT INTO " + link + " (AdresseID, " + linkCol + ") VALUES (" + adr + ", " + id(n) + ")");
		Select("a@" + tag + ".de", "b@" + tag + ".de");
		var texts = Cmd(cmd, f =>
		{
			var d = (frmSelectMulti)f;
			var dt = (System.Data.DataTable)d.GRD.DataSource;
			dt.Select(col + "='" + tag + "add'")[0]["Check"] = true;
			dt.Select(col + "='" + tag + "del'")[0]["Check"] = false;
			Press(d, "cmdOK");
		});
		Func<string, long> links = n => Convert.ToInt64(Scalar("select count(*) from " + link + " where " + linkCol + "=" + id(n)));
		Assert.True(texts.Count == 0, string.Join("|", texts));
		Assert.Equal(new[] { 2L, 0L, 2L }, new[] { links("add"), links("del"), links("keep") });
	}

	[Fact]
	public void ExclusionListTakesAndGivesBackTheSelection()
	{
		AddAddress("x1@b11.de"); AddAddress("x2@b11.de");
		Select("x1@b11.de", "x2@b11.de");
		Cmd("mnuAddressAddExclude");
		Func<long> n = () => Convert.ToInt64(App.Ui(() => Program.ExcludeDB.ExecuteScalar("select count(*) from Exclude where EMail like '%@b11.de'")));
		Assert.Equal(2L, n());
		Select("x1@b11.de");
		Cmd("mnuAddressDeleteExclude");
		Assert.Equal(1L, n());
		// Abgelehnte Rückfrage: nichts geschieht.
		Select("x2@b11.de");
		Cmd("mnuAddressDeleteExclude", msg: DialogResult.No);
		Assert.Equal(1L, n());
	}

	// Duplikatsuche über den Such-Dialog (Schaltfläche Select des Rasters), dann "alle zeigen".
	[Fact]
	public void DuplicateSearchShowsOnlyRepeatedMailsAndSelectAllResets()
	{
		AddAddress("dup@b12.de", "One"); AddAddress("dup@b12.de", "Two"); AddAddress("single@b12.de");
		App.Ui(() => Uc.SelectRecords(), f =>
		{
			var d = (frmSelectRecords)f;
			d.txtEMail.Text = "b12.de";
			Press(d, "cmdDupes");
		});
		Assert.Equal(new[] { "dup@b12.de", "dup@b12.de" }, Shown());
		App.Ui(() => Uc.SelectRecordsAll());
		Assert.Contains("single@b12.de", Shown());
	}

	// Listen-Editoren (EditListBase): ein Eintrag wird umbenannt, zwei in der Neuzeile eingegeben, je mit Return; OK speichert
	// alle drei, die danach angeklickte, leere Neuzeile nicht. Ein Eintrag, zweimal einzeln angeklickt, wird nicht bearbeitet:
	// Entf löscht ihn nach der Frage, ob seine eine zugeordnete Adresse mitgehen soll.
	[Theory]
	[InlineData("mnuEditGruppen", "Gruppen", "Gruppe")]
	[InlineData("mnuEditDistributions", "Verteiler", "Verteiler")]
	[InlineData("mnuEditInterests", "Interessen", "Interesse")]
	public void ListEditorsSaveRenamedAndNewEntries(string cmd, string table, string col)
	{
		string tag = table.ToLower() + Guid.NewGuid().ToString("N").Substring(0, 6);
		foreach (string name in new[] { "old", "gone" })
		{
			Exec("INSERT INTO " + table + " (" + col + (table == "Gruppen" ? ", AnredeArt) VALUES ('" + tag + name + "', 0)" : ") VALUES ('" + tag + name + "')"));
			// Je Eintrag eine zugeordnete Adresse: vor dem Löschen fragt der Editor nach der einen des gelöschten.
			object id = Scalar("select ID from " + table + " where " + col + "='" + tag + name + "'");
			int adr = AddAddress(tag + name + "@x.de");
			Exec(table == "Gruppen" ? "UPDATE Adressen SET Gruppe=" + id + " WHERE ID=" + adr
				: "INSERT INTO Adressen2" + table + " (AdresseID, " + (table == "Verteiler" ? "VerteilerID" : "InteresseID") + ") VALUES (" + adr + ", " + id + ")");
		}
		bool editing = true;
		var texts = Cmd(cmd, f =>
		{
			var d = (EditListBase)f;
			var dt = (System.Data.DataTable)typeof(EditListBase).GetField("DT", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
			dt.Select(col + "='" + tag + "old'")[0][col] = tag + "renamed";
			// Mit Maus und Tastatur: zwei Klicks auf einen Eintrag, Entf; Klick in die Neuzeile, zwei Namen mit Return,
			// Klick in die neue Neuzeile darunter.
			var g = Ctl<DataGridView>(d, "GRD");
			System.Drawing.Point At(Func<int> row) => App.Ui(() => Middle(g, g.GetCellDisplayRectangle(g.Columns[col].Index, row(), false)));
			System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					var gone = At(() => g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[col].Value as string == tag + "gone").Index);
					App.Mouse(gone, true, false);
					System.Threading.Thread.Sleep(1000);
					App.Mouse(gone, true, false);
					editing = App.Ui(() => g.IsCurrentCellInEditMode);
					App.Keys("Delete");
					App.Wait(() => App.Ui(() => g.Rows.Cast<DataGridViewRow>().All(r => r.Cells[col].Value as string != tag + "gone")));
					App.Mouse(At(() => g.NewRowIndex), true, false);
					App.Keys(Typed(tag + "new", "Return").Concat(Typed(tag + "next", "Return")).ToArray());
					App.Mouse(At(() => g.NewRowIndex), true, false);
				}
				finally { App.Ui(() => Press(d, "cmdOK")); }
			});
		});
		Assert.Equal(new[] { string.Format(BulkMailer.Properties.Resources.GAS7, 1) }, texts);
		Assert.False(editing);
		Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from " + table + " where " + col + " in ('" + tag + "renamed', '" + tag + "new', '" + tag + "next')")));
		Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from " + table + " where " + col + " is null or " + col + "='" + tag + "gone'")));
	}

	// Verteiler bearbeitet, bevor die Registerkarte Adressen je gezeigt wurde: danach zeigt der Navigator die Gruppen und
	// Verteiler, das Raster die Namen der Verteiler einer Adresse.
	[Fact]
	public void ListsEditedBeforeTheAddressTabIsShownAppearInTheNavigatorAndGrid()
	{
		Exec("INSERT INTO Verteiler (Verteiler) VALUES ('Early old')");
		Exec("INSERT INTO Adressen2Verteiler (AdresseID, VerteilerID) SELECT " + AddAddress("a@b27.de") + ", ID FROM Verteiler WHERE Verteiler='Early old'");
		App.Restart(f => f.Close());
		Cmd("mnuEditDistributions", f =>
		{
			var g = Ctl<DataGridView>(f, "GRD");
			g.CurrentCell = g["Verteiler", g.NewRowIndex];
			g.BeginEdit(true);
			g.EditingControl.Text = "Early new";
			Press(f, "cmdOK");
		});
		Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from Verteiler where Verteiler='Early new'")));
		App.Wait(() => App.Ui(() => { M.SelectTab(frmMain.enuTabPages.Addresses); return M.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Addresses; }));
		string[] Tree(BulkMailer.TreeViews.GroupsBase t, string col) => App.Ui(() => TreeGrid(t).GetRows().Select(r => Convert.ToString(r.Cells[col].Value)).ToArray());
		Assert.Contains("Friends", Tree(M.ucGroups1, "Gruppe"));
		Assert.Contains("Early new", Tree(M.ucDistributions1, "Verteiler"));
		Assert.Equal("Early old", App.Ui(() => Uc.grdAdressen.GRD.Rows[RowOf(Uc.grdAdressen.GRD, "EMail", "a@b27.de")].Cells["Verteiler"].FormattedValue));
	}

	// Das Raster eines Navigator-Bereichs (Gruppen, Verteiler, Interessen).
	static Janus.Windows.GridEX.GridEX TreeGrid(BulkMailer.TreeViews.GroupsBase tree) =>
		(Janus.Windows.GridEX.GridEX)typeof(BulkMailer.TreeViews.GroupsBase).GetField("GRD", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);

	static string[] Shown() => App.Ui(() => Enumerable.Range(0, Uc.grdAdressen.GRD.RowCount)
		.Select(i => Uc.grdAdressen.GRD.GetRow(i).Cells["EMail"].Value as string).ToArray());

	// Navigator: ein Haken (Mausklick) in der Verteilerliste filtert das Raster sofort, und nur die angehakten Listen zählen;
	// "keine" (cmdNone) hebt den Filter auf.
	[Fact]
	public void TickedListsFilterTheGridAtOnceAndNoneShowsAll()
	{
		foreach (string n in new[] { "1", "2", "3" }) Exec("INSERT INTO Verteiler (Verteiler) VALUES ('Ticked list" + n + "')");
		Func<string, int> list = n => Convert.ToInt32(Scalar("select ID from Verteiler where Verteiler='Ticked list" + n + "'"));
		foreach (string n in new[] { "1", "2", "3" })
			Exec("INSERT INTO Adressen2Verteiler (AdresseID, VerteilerID) VALUES (" + AddAddress("in" + n + "@b13.de") + ", " + list(n) + ")");
		AddAddress("out@b13.de");
		Select();
		var tree = M.ucDistributions1;
		var grd = TreeGrid(tree);
		Func<int[]> ticked = () => App.Ui(() => grd.GetCheckedRows().Select(r => Convert.ToInt32(r.Cells["ID"].Value)).OrderBy(i => i).ToArray());
		App.Ui(() =>
		{
			Control page = tree;
			while (!(page is TabPage)) page = page.Parent;
			((TabControl)page.Parent).SelectedTab = (TabPage)page;
		});
		try
		{
			App.Ui(() => Click(grd, "Check", RowOf(grd, "ID", list("1"))));
			Assert.Equal(new[] { "in1@b13.de" }, Shown());
			Assert.Equal(new[] { list("1") }, ticked());
			App.Ui(() => Click(grd, "Check", RowOf(grd, "ID", list("2"))));
			Assert.Equal(new[] { "in1@b13.de", "in2@b13.de" }, Shown());
			Assert.Equal(new[] { list("1"), list("2") }, ticked());
		}
		finally { App.Ui(() => typeof(BulkMailer.TreeViews.GroupsBase).GetMethod("cmdNone_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { null, null })); }
		Assert.Contains("out@b13.de", Shown());
	}

	// Abgleich mit der Sperrliste nur über die markierten Adressen: gesperrte markierte werden gelöscht, andere bleiben.
	[Fact]
	public void ReconcileSelectedDeletesOnlyExcludedSelectedAddresses()
	{
		foreach (string m in new[] { "bad@b18.de", "bad2@b18.de" })
			App.Ui(() => Program.ExcludeDB.ExecuteUpdateSQL("INSERT INTO Exclude (EMail) VALUES ('" + m + "')"));
		AddAddress("bad@b18.de"); AddAddress("ok@b18.de"); AddAddress("bad2@b18.de");
		Select("bad@b18.de", "ok@b18.de");
		int hits = -1;
		Cmd("mnuExcludeAbgleich", f =>
		{
			if (f is frmExcludeAbgleichOptions o)
			{
				Ctl<RadioButton>(o, "radSelected").Checked = true;
				Press(o, "cmdOK");
			}
			else if (f is frmExcludeAbgleich d)
			{
				if (d.lvTreffer.Items.Count == 0) d.Abgleichen();
				hits = d.lvTreffer.Items.Count;
				Press(d, "cmdDelete");
				d.Close();
			}
		});
		Assert.Equal(1, hits);
		Assert.Equal(new[] { 0L, 1L, 1L }, new[] { "bad", "ok", "bad2" }.Select(n => Convert.ToInt64(Scalar("select count(*) from Adressen where EMail='" + n + "@b18.de'"))));
	}

	// Erweiterte Abfrage (Schaltfläche SelectExtended des Rasters): Zeilen Feld/Operator/Wert, mit ODER verknüpft;
	// "enthält" auf einem Zahlenfeld wird abgewiesen.
	[Fact]
	public void ExtendedQueryBuildsTheWhereClauseFromItsRows()
	{
		AddAddress("a@b12x.de", "Meier"); AddAddress("b@b12x.de", "Schulz"); AddAddress("c@b12x.de", "Meise");
		string sql = null;
		var texts = App.Ui(() => Uc.SelectRecordsExtended(), f =>
		{
			var d = (frmSelectExtended)f;
			Action<int, string, int, string> add = (join, field, op, value) =>
			{
				d.cboVerknuepfung.SelectedIndex = join;
				for (int i = 0; i < d.cboFeld.Items.Count; i++)
					if (d.cboFeld.Items[i].Text == field) d.cboFeld.SelectedIndex = i;
				d.cboOperator.SelectedIndex = op;
				d.txtWert.Text = value;
				Press(d, "cmdAdd");
			};
			add(0, "Gruppe", 6, "1");
			add(0, "LastName", 7, "Meie");
			add(1, "EMail", 0, "b@b12x.de");
			sql = d.GetSQL();
			Press(d, "cmdOK");
		});
		Assert.Equal(new[] { "'contains' can only be used with text fields." }, texts);
		Assert.Equal("((LastName LIKE 'Meie%') OR (EMail='b@b12x.de'))", sql);
		Assert.Equal(new[] { "a@b12x.de", "b@b12x.de" }, Shown().Where(m => m.EndsWith("b12x.de")).OrderBy(m => m));
		App.Ui(() => Uc.SelectRecordsAll());
	}

	// Mono's Dateidialog: Dateiname eintragen und Öffnen/Speichern drücken.
	static void AnswerFile(Form f, string path)
	{
		const BindingFlags nb = BindingFlags.NonPublic | BindingFlags.Instance;
		var fd = f.GetType().GetFields(nb).Select(x => x.GetValue(f)).OfType<FileDialog>().FirstOrDefault();
		Assert.True(fd != null, f.GetType().FullName + ": " + string.Join(",", f.GetType().GetFields(nb).Select(x => x.Name + ":" + x.FieldType.Name)));
		((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", nb).GetValue(fd)).Text = path;
		((Button)typeof(FileDialog).GetField("openSaveButton", nb).GetValue(fd)).PerformClick();
	}

	// Neue Adressdatenbank anlegen und öffnen, dann die vorige wieder öffnen.
	[Fact]
	public void NewAddressDatabaseIsCreatedAndOpenedAndTheOldOneReopens()
	{
		string old = Program.Project.dbAdressenPath;
		string file = Path.Combine(Path.GetTempPath(), "b1" + Guid.NewGuid().ToString("N") + ".bm3");
		try
		{
			Cmd("mnuNewAddressDB", f => AnswerFile(f, file));
			Assert.Equal(file, Program.Project.dbAdressenPath);
			Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from Adressen")));
			Cmd("mnuOpenAddressDB", f => AnswerFile(f, old));
			Assert.Equal(old, Program.Project.dbAdressenPath);
			Assert.True(Convert.ToInt64(Scalar("select count(*) from Gruppen")) > 0);
		}
		finally { File.Delete(file); }
	}

	// Anreden: geänderte Anrede wird in der Tabelle Anreden gespeichert.
	[Fact]
	public void SalutationsAreSavedToTheAddressDatabase()
	{
		var texts = Cmd("mnuEditAnreden", f =>
		{
			var d = (frmSalutations)f;
			d.fld_M_1.Text = "Sehr geehrter Herr [Last name] (changed)";
			Press(d, "cmdOK");
		});
		Assert.True(texts.Count == 0, string.Join("|", texts));
		Assert.Equal("Sehr geehrter Herr [Last name] (changed)", Scalar("select Anrede from Anreden where AKey='M1'"));
	}

	// Anreden: ein Feld aus der Liste landet dort, wo der Benutzer es fallen lässt (hier vor "Sir"), rechts hinter dem Text am Ende.
	[Fact]
	public void DraggedFieldLandsAtTheDropPoint()
	{
		string text = null;
		Cmd("mnuEditAnreden", f =>
		{
			var d = (frmSalutations)f;
			d.fld_W_1.Text = "Dear Sir";
			System.Drawing.Point At(Control c, System.Drawing.Point p) => c.PointToScreen(new System.Drawing.Point(p.X + 2, p.Y + c.Font.Height / 2));
			System.Drawing.Point from = At(d.lstFields, d.lstFields.GetItemRectangle(1).Location), to = At(d.fld_W_1, d.fld_W_1.GetPositionFromCharIndex(5));
			System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					App.Drag(from, to);
					App.Wait(() => App.Ui(() => d.fld_W_1.Text) != "Dear Sir", 5);
					App.Drag(from, App.Ui(() => At(d.fld_W_1, d.fld_W_1.GetPositionFromCharIndex(d.fld_W_1.TextLength) + new System.Drawing.Size(10, 0))));
					App.Wait(() => App.Ui(() => d.fld_W_1.Text) != "Dear [Title]Sir", 5);
				}
				finally { App.Ui(() => { text = d.fld_W_1.Text; Press(d, "cmdCancel"); }); }
			});
		});
		Assert.Equal("Dear [Title]Sir[Title]", text);
	}

	// Bearbeitung im Raster ("Edit in grid"): beim Verlassen der Zeile werden das geänderte Feld und die Verteiler-Spalte gespeichert.
	[Fact]
	public void InGridEditSavesTheRowWhenItIsLeft()
	{
		Exec("INSERT INTO Verteiler (Verteiler) VALUES ('In-grid list')");
		int v = Convert.ToInt32(Scalar("select ID from Verteiler where Verteiler='In-grid list'"));
		int id = AddAddress("a@b7.de", "Alt"); AddAddress("b@b7.de");
		Select("a@b7.de");
		var texts = App.Ui(() =>
		{
			var g = Uc.grdAdressen.GRD;
			EditInGrid();
			int r = g.SelectedItems[0].Position;
			g.CurrentCell = g[g.Columns["LastName"].Index, r];
			g.BeginEdit(true);
			g.EditingControl.Text = "Neu";
			g.CurrentCell = g[g.Columns["Verteiler"].Index, r];
			g.BeginEdit(true);
			var lb = g.Controls.OfType<CheckedListBox>().Single();
			lb.SetItemChecked(lb.FindStringExact("In-grid list"), true);
			g.Row = r == 0 ? 1 : 0;
		}, f => f.Close());
		Assert.True(texts.Count == 0, string.Join("|", texts));
		Assert.Equal("Neu", Scalar("select LastName from Adressen where ID=" + id));
		Assert.Equal(v, Convert.ToInt32(Scalar("select VerteilerID from Adressen2Verteiler where AdresseID=" + id)));
	}

	// Die Suche vor dem Anlegen findet eine Adresse; "Edit" öffnet sie in der Maske, OK speichert die Änderung.
	[Fact]
	public void NewAddressSearchOpensTheFoundAddressForEditing()
	{
		int id = AddAddress("found@b5e.de", "Alt");
		Select("found@b5e.de");
		Cmd("mnuAddressNew", f =>
		{
			if (f is frmDBSElectDlg d)
			{
				d.txtSearch.Text = "b5e.de";
				Press(d, "cmdSearch");
				Assert.Equal(1, d.lvResult.Items.Count);
				Press(d, "cmdEdit");
			}
			else if (f is frmAdressMaske m)
			{
				var t = Ctl<Janus.Windows.GridEX.EditControls.EditBox>(m, "txtLastName");
				Assert.Equal("Alt", t.Text);
				t.Text = "Neu";
				Press(m, "cmdOK");
			}
		});
		Assert.Equal("Neu", Scalar("select LastName from Adressen where ID=" + id));
		Assert.Equal("Neu", App.Ui(() => Uc.grdAdressen.CurrentValue("LastName")));
		// Bearbeiten (mnuAddressEdit) öffnet die aktuelle Zeile des Rasters.
		string shown = null;
		Cmd("mnuAddressEdit", f => { shown = Ctl<Janus.Windows.GridEX.EditControls.EditBox>(f, "txtLastName").Text; f.Close(); });
		Assert.Equal("Neu", shown);
	}

	// Eine ältere Adressdatenbank ohne Verteiler und Interessen bekommt beim Öffnen die fehlenden Tabellen.
	[Fact]
	public void OpeningAnOlderAddressDatabaseAddsTheMissingTables()
	{
		string old = Program.Project.dbAdressenPath;
		string file = Path.Combine(Path.GetTempPath(), "b2" + Guid.NewGuid().ToString("N") + ".bm3");
		File.Copy(old, file);
		try
		{
			var db = new BulkMailer.BL.clsAccessDatabse { Filename = file };
			db.Connect();
			foreach (string t in new[] { "Adressen2Verteiler", "Adressen2Interessen", "Verteiler", "Interessen" })
				db.ExecuteUpdateSQL("DROP TABLE " + t);
			db.Disconnect();
			var texts = Cmd("mnuOpenAddressDB", f => AnswerFile(f, file));
			Assert.True(texts.Count == 0, string.Join("|", texts));
			Assert.Equal(file, Program.Project.dbAdressenPath);
			int id = AddAddress("old@b2.de");
			Exec("INSERT INTO Interessen (Interesse) VALUES ('Older')");
			Exec("INSERT INTO Adressen2Interessen (AdresseID, InteresseID) SELECT " + id + ", ID FROM Interessen");
			Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from Adressen2Interessen")));
			Exec("DELETE FROM Adressen WHERE ID=" + id);
			Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from Adressen2Interessen")));
		}
		finally
		{
			Cmd("mnuOpenAddressDB", f => AnswerFile(f, old));
			File.Delete(file);
		}
	}

	// Die Symbolleiste des Rasters bleibt in seiner Breite; was nicht hineinpasst, bietet ihr Überlaufmenü.
	[Fact]
	public void GridToolbarKeepsEveryCommandReachable()
	{
		App.Ui(() =>
		{
			var bar = Uc.grdAdressen.ToolBar1;
			Assert.True(bar.Right <= bar.Parent.ClientSize.Width, bar.Right + " > " + bar.Parent.ClientSize.Width);
			Assert.DoesNotContain(bar.Items.Cast<ToolStripItem>(), i => i.Available && i.Placement == ToolStripItemPlacement.None);
		});
	}

	// Export: die ungebundenen Spalten Verteiler und Interessen füllt ucAdressen (CSVUnboundColumnRead) mit den Namen der Listen.
	[Fact]
	public void ExportWritesAddressesWithTheirListsToCsv()
	{
		Exec("INSERT INTO Verteiler (Verteiler) VALUES ('Export list')");
		int id = AddAddress("a@b4.de");
		Exec("INSERT INTO Adressen2Verteiler (AdresseID, VerteilerID) SELECT " + id + ", ID FROM Verteiler WHERE Verteiler='Export list'");
		Select();
		string file = Path.Combine(Path.GetTempPath(), "b4" + Guid.NewGuid().ToString("N") + ".csv");
		try
		{
			Cmd("mnuExportAdressen", f =>
			{
				if (f is frmCSVExportOptions o)
				{
					o.Delimiter = ";"; o.chkQuotes.Checked = o.chkFieldnames.Checked = o.optColumnsVisible.Checked = true;
					Press(o, "cmdOK");
				}
				else AnswerFile(f, file);
			});
			string[] lines = File.ReadAllLines(file);
			Assert.EndsWith(";\"Verteiler\";\"Interessen\"", lines[0]);
			Assert.EndsWith(";\"Export list\";\"\"", lines.Single(l => l.Contains("\"a@b4.de\"")));
		}
		finally { File.Delete(file); }
	}

	// Bearbeitung im Raster: eine in der Neuzeile eingetragene Adresse (mit Verteiler) wird beim Verlassen der Zeile gespeichert
	// und im Raster einmal gezeigt, ohne leere Zeilen, auch nach einer unberührt verlassenen Neuzeile; gleich nach dem Öffnen
	// der Adressdatenbank (wie nach dem Start) und ohne eine andere Adresse zu speichern.
	[Fact]
	public void InGridEditAddsTheNewRowWhenItIsLeft()
	{
		Exec("INSERT INTO Verteiler (Verteiler) VALUES ('New-row list')");
		AddAddress("a@b7n.de"); AddAddress("b@b7n.de");
		Cmd("mnuOpenAddressDB", f => AnswerFile(f, Program.Project.dbAdressenPath));
		int n = -1;
		var texts = App.Ui(() =>
		{
			var g = Uc.grdAdressen.GRD; var c = g.Columns;
			n = g.RowCount;
			EditInGrid();
			g.Row = n - 1;
			g.CurrentCell = g[c["EMail"].Index, g.NewRowIndex];
			g.BeginEdit(true);
			g.EditingControl.Text = "new@b7n.de";
			g.CurrentCell = g[c["LastName"].Index, g.CurrentCell.RowIndex];
			g.BeginEdit(true);
			g.EditingControl.Text = "Neu";
			g.CurrentCell = g[c["Verteiler"].Index, g.CurrentCell.RowIndex];
			g.BeginEdit(true);
			var lb = g.Controls.OfType<CheckedListBox>().Last();
			lb.SetItemChecked(lb.FindStringExact("New-row list"), true);
			g.Row = 0;
			g.CurrentCell = g[c["EMail"].Index, g.NewRowIndex];
			g.Row = 0;
		}, f => f.Close());
		Assert.True(texts.Count == 0, string.Join("|", texts));
		int id = Convert.ToInt32(Scalar("select ID from Adressen where EMail='new@b7n.de' and LastName='Neu'"));
		Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from Adressen2Verteiler a inner join Verteiler v on a.VerteilerID=v.ID where v.Verteiler='New-row list' and a.AdresseID=" + id)));
		Assert.Equal(0, Convert.ToInt32(Scalar("select Gender from Adressen where ID=" + id)));   // Unbekannt, der Vorgabewert der Spalte
		Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from Adressen where EMail in ('a@b7n.de', 'b@b7n.de') and Gender is not null")));
		Assert.Equal(n + 1, App.Ui(() => Uc.grdAdressen.GRD.RowCount));
		Assert.Equal(id, App.Ui(() => Convert.ToInt32(Uc.grdAdressen.GRD.GetRows().Single(r => r.Cells["EMail"].Value as string == "new@b7n.de").Cells["ID"].Value)));

		// Mit der Tastatur in der Neuzeile (von der letzten Adresse mit der Pfeiltaste): Return übernimmt eine Adresse, die nächste
		// kommt in eine neue Zeile; eine Zeile, die nicht verlassen wurde, wird beim Wechsel der Registerkarte (Mausklick) und beim
		// Schließen des Hauptfensters gespeichert.
		DataGridView grid = Uc.grdAdressen.GRD;
		void ToNewRow() { App.Ui(() => { grid.CurrentCell = grid["EMail", grid.NewRowIndex - 1]; grid.Focus(); }); App.Keys("Down"); }
		System.Drawing.Point Tab(int i) => App.Ui(() => Middle(M.TabMain, M.TabMain.GetTabRect(i)));
		ToNewRow();
		App.Keys(Typed("bone", "Return").Concat(Typed("btwo", "Tab")).ToArray());
		App.Mouse(Tab(0), true, false);
		App.Wait(() => Convert.ToInt64(Scalar("select count(*) from Adressen where EMail='btwo'")) == 1);
		App.Mouse(Tab(1), true, false);
		App.Wait(() => App.Ui(() => grid.Visible));
		ToNewRow();
		App.Keys(Typed("bthree", "Tab"));
		App.Restart(f => f.Close());
		Assert.Equal(new[] { 1L, 1L, 1L }, new[] { "bone", "btwo", "bthree" }.Select(n => Convert.ToInt64(Scalar("select count(*) from Adressen where EMail='" + n + "'"))).ToArray());
		Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from Adressen where EMail is null")));
	}

	// Ein "&" im Raster ist zu sehen: die Zelle "M & S" sieht anders aus als "M  S".
	[Fact]
	public void AmpersandShowsInTheGrid()
	{
		foreach (string c in new[] { "M & S", "M  S" })
			Exec("UPDATE Adressen SET Business_Company='" + c + "' WHERE ID=" + AddAddress(c.Length + "@b19.de"));
		Select();
		// Das Fenster groß genug, dass die Spalte Firma zu sehen ist.
		App.Ui(() => M.WindowState = FormWindowState.Maximized);
		App.Wait(() => App.Ui(() => Uc.grdAdressen.GRD.Width > 1000));
		var cells = App.Ui(() =>
		{
			DataGridView g = Uc.grdAdressen.GRD;
			int col = g.Columns["Business_Company"].Index, row = RowOf(Uc.grdAdressen.GRD, "EMail", "5@b19.de");
			g.FirstDisplayedScrollingRowIndex = row;
			return new[] { row, row + 1 }.Select(r => App.CellPixels(g, col, r)).ToArray();
		});
		Assert.NotEqual(cells[1], cells[0]);
	}

	// Bearbeitung im Raster nach einem Klick auf den Spaltenkopf: die geänderte Zeile rückt in der Sortierung weiter und wird
	// selbst gespeichert, auch bei der nächsten Änderung (vorher blieb die Änderung ungespeichert oder traf andere Zeilen).
	[Fact]
	public void InGridEditOfTheSortedColumnSavesEachRowItself()
	{
		int[] ids = { AddAddress("1@b7s.de"), AddAddress("2@b7s.de"), AddAddress("3@b7s.de") };
		Select();
		var header = App.Ui(() =>
		{
			DataGridView g = Uc.grdAdressen.GRD;
			EditInGrid();
			return Middle(g, g.GetCellDisplayRectangle(g.Columns["EMail"].Index, -1, false));
		});
		App.Mouse(header, true, false);
		App.Wait(() => App.Ui(() => ((System.Data.DataView)((DataGridView)Uc.grdAdressen.GRD).DataSource).Sort.Contains("EMail")));
		var texts = App.Ui(() =>
		{
			var g = Uc.grdAdressen.GRD; int col = g.Columns["EMail"].Index;
			foreach (var (from, to) in new[] { ("1@b7s.de", "9@b7s.de"), ("9@b7s.de", "0@b7s.de") })
			{
				int r = RowOf(g, "EMail", from);
				g.CurrentCell = g[col, r];
				g.BeginEdit(true);
				g.EditingControl.Text = to;
				g.CurrentCell = g[col, r == 0 ? 1 : r - 1];
			}
		}, f => f.Close());
		Assert.True(texts.Count == 0, string.Join("|", texts));
		Assert.Equal(new object[] { "0@b7s.de", "2@b7s.de", "3@b7s.de" }, ids.Select(id => Scalar("select EMail from Adressen where ID=" + id)).ToArray());
	}
}
