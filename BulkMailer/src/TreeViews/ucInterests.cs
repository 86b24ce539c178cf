using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using KS.Common;

namespace BulkMailer.TreeViews
{
	/// <summary>
	/// Filter panel for interests. It works like the distribution panel but uses the
	/// Adressen2Interessen table.
	/// </summary>
	public class ucInterests : GroupsBase
	{

		#region "Konstruktoren"

		public ucInterests()
		{

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			//F?gen Sie alle Initialisierungen nach dem Aufruf von InitializeComponent() hinzu

		}

		#endregion

		#region "Private Methoden und Funktionen"

		public override void LoadData(DataSet DS)
		{
			GridEXColumn tmpCol;
			// The table is copied so that the "not assigned" row below stays out of the shared
			// DataSet.
			DataTable tmpTbl = DS.Tables["Interessen"].Clone();

			foreach (DataRow tmpRow in DS.Tables["Interessen"].Select()) {
				tmpTbl.ImportRow(tmpRow);
			}

			GRD.DataSource = tmpTbl;
			GRD.RetrieveStructure();

			GRD.RootTable.Columns["ID"].Visible = false;
			AddCheckboxColumn();

			tmpCol = GRD.RootTable.Columns["Interesse"];
			tmpCol.EditType = EditType.NoEdit;
			tmpCol.Visible = true;
			tmpCol.Selectable = false;

            // Füge einen Eintrag für 'keine Zuordnung hinzu'
            DataRow r = tmpTbl.NewRow();
			// ID 0 is the sentinel that GetSQL turns into the "no interest assigned" condition.
			r["ID"] = 0;
			r["Interesse"] = Properties.Resources.NotAssigned;
			tmpTbl.Rows.Add(r);

			GRD.RootTable.SortKeys.Add(GRD.RootTable.Columns["Interesse"]);
			GRD.MoveFirst();

		}

		public override void EditList()
		{
			frmEditInterests frm = new frmEditInterests();
            Program.fMainForm.VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(Program.fMainForm);
			if (frm.bOK) {
				Program.fMainForm.ucAdressen1.Requery();
			}

			frm.Dispose();
			frm = null;
		}

		/// <summary>
		/// Example: ticking ID 4 gives Exists(... InteresseID IN (4) ...), and adding "not
		/// assigned" appends OR Not Exists(...). With nothing ticked the result is empty.
		/// </summary>
		public override string GetSQL()
		{
			string ids = "";
			bool ohneZuordnung = false;
			int id = 0;
			GridEXRow[] r = GRD.GetCheckedRows();

			if (r.Length > 0) {
				foreach (GridEXRow rr in r) {
					id = (rr.Cells["ID"].Value).SafeInt();
					// IDs of zero or below go to the "not assigned" condition and are kept out of
					// the IN list.
					if (id > 0) {
						if (ids != "")
							ids += ",";
						ids += id;
					} else {
						ohneZuordnung = true;
					}
				}
			}

			if (ids != "") {
				ids = "(Exists (Select AdresseID FROM Adressen2Interessen WHERE (InteresseID IN (" + ids + ")) AND (ID=Adressen2Interessen.AdresseID)))";
			}

			if (ohneZuordnung) {
				// OR widens the result to addresses with a ticked interest or with no interest at
				// all.
				if (ids != "")
					ids += " OR ";
				ids += "(Not Exists (Select AdresseID FROM Adressen2Interessen WHERE ID=Adressen2Interessen.AdresseID))";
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
			//ucInterests
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucInterests";
			this.ResumeLayout(false);

		}

		#endregion

	}
}
