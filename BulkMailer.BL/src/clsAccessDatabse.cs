/*
 * Wraps one OleDbConnection to an Access database file and runs SQL on it for the business
 * classes, which share one instance. Callers set Filename, optionally the timeouts, and then call
 * Connect. Each Execute method builds a fresh command, applies CommandTimeout and joins the open
 * Transaction if there is one. BeginTransaction, CommitTransaction and RollbackTransaction manage
 * that single field, so only one transaction can be open at a time. LastIdentity reads the
 * autonumber produced by the latest insert on this connection.
 */
using System;
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class clsAccessDatabse
    {
        private string pFilename = "";

        public OleDbConnection DBConn;
        /// <summary>
        /// While a local transaction is pending, OleDb requires every command on the connection to
        /// carry it, which is why each Execute method assigns it when it is not null.
        /// </summary>
        public OleDbTransaction Transaction;
        public bool bNewRecordsAddedFlag;
        public bool bEscapePressed;

        /// <summary>
        /// ConnectionTimeout is read into the connection string only when Connect runs, so a change
        /// takes effect at the next Connect. CommandTimeout is applied to each command as it is
        /// built.
        /// </summary>
        public int ConnectionTimeout;
        public int CommandTimeout;

        public string Filename
        {
            get
            {
                return pFilename;
            }
            set
            {
                pFilename = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return DatabaseHelpers.GetAccessConnectionString(pFilename, this.ConnectionTimeout);
            }
        }

        public clsAccessDatabse()
        {
            DBConn = new OleDbConnection();
            Reset();
        }

        /// <summary>
        /// Restores the 20-second connection and 60-second command timeouts and clears the
        /// filename; the connection and any transaction are left as they are.
        /// </summary>
        public void Reset()
        {
            pFilename = "";
            ConnectionTimeout = 20;
            CommandTimeout = 60;
        }

        /// <summary>
        /// Throws before touching the connection when the filename is empty or the file is missing.
        /// An open connection is closed first and errors from that close are ignored, so Connect
        /// also serves to reconnect or to switch files.
        /// </summary>
        public void Connect()
        {
            if (pFilename == "")
            {
                throw new Exception("Database Filename not set");
            }

            if (!Strings.FileExists(pFilename))
            {
                throw new Exception("File not found.");
            }
            try
            {
                if (DBConn.State != System.Data.ConnectionState.Closed)
                {
                    try
                    {
                        DBConn.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                DBConn.ConnectionString = this.ConnectionString;
                DBConn.Open(); 
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Disconnect()
        {
            if (DBConn.State != System.Data.ConnectionState.Closed)
            {
                try
                {
                    DBConn.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        public object ExecuteScalar(string strSQL)
        {
            object o = null;
            OleDbCommand cmdQuery = null;

            try
            {
                cmdQuery = new OleDbCommand(strSQL, DBConn);
                if (Transaction != null)
                {
                    cmdQuery.Transaction = Transaction;
                }
                cmdQuery.CommandTimeout = this.CommandTimeout;
                o = cmdQuery.ExecuteScalar();
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (cmdQuery != null)
                {
                    cmdQuery.Dispose();
                }
            }


            return o;
        }

        /// <summary>
        /// Returns an open reader that the caller must Close and Dispose, as the business classes
        /// do in their finally blocks.
        /// </summary>
        public OleDbDataReader ExecuteSQL(string strSQL)
        {
            OleDbCommand cmdQuery = null;
            OleDbDataReader dtrData = null;

            try
            {
                cmdQuery = new OleDbCommand(strSQL, DBConn);
                if (Transaction != null)
                {
                    cmdQuery.Transaction = Transaction;
                }
                cmdQuery.CommandTimeout = this.CommandTimeout;
                dtrData = cmdQuery.ExecuteReader();
            }
            catch (Exception )
            {
                if (dtrData != null)
                {
                    dtrData.Dispose();
                    dtrData = null;
                }

                throw;
            }
            finally
            {
                if (cmdQuery != null)
                {
                    cmdQuery.Dispose();
                }
            }

            return dtrData;
        }

        public long ExecuteUpdateSQL(string strSQL)
        {
            long l = 0;
            OleDbCommand cmdQuery = null;

            try
            {
                cmdQuery = new OleDbCommand(strSQL, DBConn);
                if (Transaction != null)
                {
                    cmdQuery.Transaction = Transaction;
                }
                cmdQuery.CommandTimeout = this.CommandTimeout;
                l = cmdQuery.ExecuteNonQuery();
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (cmdQuery != null)
                {
                    cmdQuery.Dispose();
                }
            }


            return l;
        }

        public int LastIdentity(string TableName)
        {
            OleDbCommand cmdQuery = null;

            try
            {
                cmdQuery = new OleDbCommand("select @@IDENTITY from " + TableName, DBConn);
                if (Transaction != null)
                {
                    cmdQuery.Transaction = Transaction;
                }
                return cmdQuery.ExecuteScalar().SafeInt();
            }
            catch (Exception e)
            {
                throw new Exception("LastIdentity() Error:\r" + e.Message);
            }
            finally
            {
                if (cmdQuery != null)
                {
                    cmdQuery.Dispose();
                }
            }
        }

        /// <summary>
        /// True in every state except Closed, so a broken connection also counts as connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return ((this.DBConn != null) && (this.DBConn.State != System.Data.ConnectionState.Closed));
            }
        }

        /// <summary>
        /// Throws if a transaction is already open; it must be committed or rolled back first.
        /// </summary>
        public void BeginTransaction() 
        {
            if (this.Transaction != null)
            {
                throw new Exception("Transaction is not NULL");
            }
            this.Transaction = this.DBConn.BeginTransaction();
        }

        /// <summary>
        /// Does nothing when no transaction is open; afterwards the field is null again, so
        /// BeginTransaction can start a new one.
        /// </summary>
        public void RollbackTransaction()
        {
            if (this.Transaction != null)
            {
                this.Transaction.Rollback();
                this.Transaction.Dispose();
                this.Transaction = null;
            }
        }
        
        public void CommitTransaction()
        {
            if (this.Transaction != null)
            {
                this.Transaction.Commit();
                this.Transaction.Dispose();
                this.Transaction = null;
            }
        }
    }
}
