/*
 * Shows the groups from the "Gruppen" table in a grid with a checkbox column, and turns the
 * checked rows into a SQL filter on the Gruppe column. LoadData brackets the first row's group
 * name, binds the table, hides the ID and AnredeArt columns and sorts by group name. EndRefresh
 * brackets that first row again after the base refresh. EditList opens the group editor and
 * requeries ucAdressen1 only when the dialog reports OK.
 */
using System.Data;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using KS.Common;


namespace BulkMailer.TreeViews
{
	public class ucGroups : GroupsBase
	{


		#region "Konstruktoren"

		public ucGroups()
		{

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			//F?gen Sie alle Initialisierungen nach dem Aufruf von InitializeComponent() hinzu

		}

		#endregion

		#region "Private Methoden und Funktionen"

		public override void EndRefresh()
		{
			base.EndRefresh();

			try {
				// Any failure here, such as a data source that is not a DataTable or has no Gruppe
				// column, is swallowed and leaves the rows unchanged.
				DataTable Tbl = (DataTable)GRD.DataSource;
				if (Tbl.Rows.Count > 0) {
					string gruppe = Tbl.Rows[0]["Gruppe"].SafeString();

					// A name is wrapped only when it does not already start with "[", so "X"
					// becomes "[X]" while "[X]" stays as it is, and repeated refreshes never
					// double the brackets.
					if (Strings.StrLeft(gruppe, 1) != "[") {
						gruppe = "[" + gruppe + "]";
					}
					Tbl.Rows[0]["Gruppe"] = gruppe;
					GRD.MoveFirst();
				}
			} catch {
			}
		}

		public override void LoadData(DataSet DS)
		{
			try {
				if (DS.Tables["Gruppen"].Rows.Count > 0) {
					string gruppe = DS.Tables["Gruppen"].Rows[0]["Gruppe"].SafeString();
					if (Strings.StrLeft(gruppe, 1) != "[") {
						gruppe = "[" + gruppe + "]";
					}
					DS.Tables["Gruppen"].Rows[0]["Gruppe"] = gruppe;
				}
			} catch {
			}


			GRD.DataSource = DS.Tables["Gruppen"];
			GRD.RetrieveStructure();

			GRD.RootTable.Columns["ID"].Visible = false;
			AddCheckboxColumn();

			GridEXColumn tmpCol = GRD.RootTable.Columns["Gruppe"];
			tmpCol.EditType = EditType.NoEdit;
			tmpCol.Visible = true;
			tmpCol.Selectable = false;

			GridEXColumn tmpCol2 = GRD.RootTable.Columns["AnredeArt"];
			tmpCol2.EditType = EditType.NoEdit;
			tmpCol2.Visible = false;

			GRD.RootTable.SortKeys.Add(GRD.RootTable.Columns["Gruppe"]);
			GRD.MoveFirst();
		}

		public override void EditList()
		{
            frmEditGroups frm = new frmEditGroups();
            Program.fMainForm.VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(Program.fMainForm);
			if (frm.bOK) {
				Program.fMainForm.ucAdressen1.Requery();
			}

			frm.Dispose();
			frm = null;
		}

		public override string GetSQL()
		{
			string ids = "";
			int id = 0;
			GridEXRow[] r = GRD.GetCheckedRows();

			if (r.Length > 0) {
				foreach (GridEXRow rr in r) {
					id = (rr.Cells["ID"].Value).SafeInt();
					// Checked IDs 3 and 7 become "3,7" and then "(Gruppe IN (3,7))"; with nothing
					// checked the method returns an empty string.
					if (ids != "")
						ids += ",";
					ids += id;
				}
			}

			if (ids != "") {
				ids = "(Gruppe IN (" + ids + "))";
			}
			return ids;
		}

		#endregion


		#region "Vom Windows Form-Designer generierter Code"

		//UserControl1 überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		//Für Windows Form-Designer erforderlich
		private System.ComponentModel.IContainer components = null;

		//HINWEIS: Die folgende Prozedur wird vom Windows Form-Designer benötigt.
		//Sie kann mit dem Windows Form-Designer modifiziert werden.
		//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//ucGroups
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucGroups";
			this.ResumeLayout(false);

		}

		#endregion

	}

}
