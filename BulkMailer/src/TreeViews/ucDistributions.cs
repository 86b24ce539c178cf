using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using KS.Common;

namespace BulkMailer.TreeViews
{
	/// <summary>
	/// Filter panel for distribution lists; each ticked list, plus the "not assigned" row, becomes
	/// an SQL condition on addresses.
	/// </summary>
	public class ucDistributions : GroupsBase
	{

		#region "Konstruktoren"

		public ucDistributions()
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
			// The grid gets a copy of the table, so the "not assigned" row added below never
			// reaches the shared DataSet.
			DataTable tmpTbl = DS.Tables["Verteiler"].Clone();

			foreach (DataRow tmpRow in DS.Tables["Verteiler"].Select()) {
				tmpTbl.ImportRow(tmpRow);
			}

			GRD.DataSource = tmpTbl;
			GRD.RetrieveStructure();

			GRD.RootTable.Columns["ID"].Visible = false;
			AddCheckboxColumn();

			tmpCol = GRD.RootTable.Columns["Verteiler"];
			tmpCol.EditType = EditType.NoEdit;
			tmpCol.Visible = true;
			tmpCol.Selectable = false;

            // Füge einen Eintrag für 'keine Zuordnung hinzu'
            DataRow r = tmpTbl.NewRow();
			// ID 0 marks this row; GetSQL treats any ID not above zero as "no distribution list".
			r["ID"] = 0;
			r["Verteiler"] = Properties.Resources.NotAssigned;
			tmpTbl.Rows.Add(r);

			// Sorting by name means the "not assigned" row appears in alphabetical order, not
			// necessarily first.
			GRD.RootTable.SortKeys.Add(GRD.RootTable.Columns["Verteiler"]);
			GRD.MoveFirst();
		}

		public override void EditList()
		{
			frmEditDistributions frm = new frmEditDistributions();
            Program.fMainForm.VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(Program.fMainForm);
			// The address grid is requeried only when the editor reports OK, because the lists may
			// have changed.
			if (frm.bOK) {
				Program.fMainForm.ucAdressen1.Requery();
			}

			frm.Dispose();
			frm = null;
		}

		/// <summary>
		/// Returns an empty string when nothing is ticked. Example: ticking IDs 3 and 7 plus "not
		/// assigned" gives Exists(... IN (3,7) ...) OR Not Exists(...).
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
				ids = "(Exists (Select AdresseID FROM Adressen2Verteiler WHERE (Adressen2Verteiler.VerteilerID IN (" + ids + ")) AND (ID=Adressen2Verteiler.AdresseID)))";
			}

			if (ohneZuordnung) {
				// The two parts are joined with OR so that addresses matching either choice are
				// included.
				if (ids != "")
					ids += " OR ";
				ids += "(Not Exists (Select AdresseID FROM Adressen2Verteiler WHERE ID=Adressen2Verteiler.AdresseID))";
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
			//ucDistributions
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucDistributions";
			this.ResumeLayout(false);

		}

		#endregion

	}
}
