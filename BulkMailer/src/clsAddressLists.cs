/*
 * Loads the Gruppen, Verteiler and Interessen tables from an OleDb connection into same-named
 * tables of a shared DataSet and refreshes the views that read them. The DataSet and connection
 * come from the constructor and are used by every fill. Each fill reports a failure through
 * Program.ErrMsgBox and returns false instead of throwing. Requery runs the three fills and then
 * hands the DataSet to the two user controls on the main form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BulkMailer
{
	class clsAddressLists
	{
		public DataSet DS;
		public OleDbConnection DBConn;
		
		public clsAddressLists(DataSet pDS, OleDbConnection pDBConn)
		{
			DS = pDS;
			DBConn = pDBConn;
		}
		
		public bool FillGroups()
		{
			string StrSQL = "select * from Gruppen";
			OleDbCommand objCommand = null;
			OleDbDataAdapter objAdapter = null;
			
			try
			{
				objAdapter = new OleDbDataAdapter();
				// Primary-key schema is pulled, so repeated fills merge rows by key instead of
				// appending duplicates.
				objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				objCommand = new OleDbCommand(StrSQL, DBConn);
				objAdapter.SelectCommand = objCommand;
				
				// The table is created empty on first use so that Fill, with AddWithKey, can add
				// the columns and key to it; later calls reuse it.
				if(!DS.Tables.Contains("Gruppen"))
					DS.Tables.Add("Gruppen");
				// Suspends notifications, index upkeep and constraint checks while rows load;
				// EndLoadData checks them again, and any exception it raises lands in the catch
				// below.
				DS.Tables["Gruppen"].BeginLoadData();
				objAdapter.Fill(DS.Tables["Gruppen"]);
				DS.Tables["Gruppen"].EndLoadData();
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(objCommand != null) objCommand.Dispose();
				if(objAdapter != null) objAdapter.Dispose();
			}
			return true;
		}
		
		public bool FillVerteiler()
		{
			string StrSQL = "select * from Verteiler";
			OleDbCommand objCommand = null;
			OleDbDataAdapter objAdapter = null;
			
			try
			{
				objAdapter = new OleDbDataAdapter();
				// Key schema is requested here, so calling this twice on the same DataSet merges
				// rows by key instead of appending them again.
				objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				objCommand = new OleDbCommand(StrSQL, DBConn);
				objAdapter.SelectCommand = objCommand;
				
				if(!DS.Tables.Contains("Verteiler"))
					DS.Tables.Add("Verteiler");
				DS.Tables["Verteiler"].BeginLoadData();
				objAdapter.Fill(DS.Tables["Verteiler"]);
				DS.Tables["Verteiler"].EndLoadData();
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(objCommand != null) objCommand.Dispose();
				if(objAdapter != null) objAdapter.Dispose();
			}
			return true;
		}
		
		public bool FillInterests()
		{
			string StrSQL = "select * from Interessen";
			OleDbCommand objCommand = null;
			OleDbDataAdapter objAdapter = null;
			
			try
			{
				objAdapter = new OleDbDataAdapter();
				objAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				objCommand = new OleDbCommand(StrSQL, DBConn);
				objAdapter.SelectCommand = objCommand;
				
				if(!DS.Tables.Contains("Interessen"))
					DS.Tables.Add("Interessen");
				DS.Tables["Interessen"].BeginLoadData();
				objAdapter.Fill(DS.Tables["Interessen"]);
				DS.Tables["Interessen"].EndLoadData();
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(objCommand != null) objCommand.Dispose();
				if(objAdapter != null) objAdapter.Dispose();
			}
			return true;
		}
		
		/// <summary>
		/// The fills run before LoadData so the controls get the refreshed tables; their return
		/// values are not checked, so the later calls run even after a failed fill.
		/// </summary>
		public void Requery()
		{
			FillGroups();
			FillVerteiler();
			FillInterests();
			initGrids.FillValueListAdressenGruppen();
			Program.fMainForm.ucDistributions1.LoadData(DS);
			Program.fMainForm.ucInterests1.LoadData(DS);
		}
	}
}
