using System;
using KS.Common;

namespace BulkMailer.BL
{
    /// <summary>
    /// Base class for business layer classes
    /// </summary>
    public abstract class BLBase : IDisposable
    {
	    #region Declarations

        /// <summary>
        /// Created lazily by InitSQL on first use and kept for the life of the instance; Dispose
        /// releases it.
        /// </summary>
        protected SQLBuilder SQL;
        protected clsAccessDatabse pDB;

        /// <summary>
        /// Resets the class to it's default state
        /// </summary>
        abstract public void Reset();

        /// <summary>
        /// Name of the table that the class is to be bound to
        /// </summary>
        protected abstract String TableName();

        /// <summary>
        /// Add columns to the SQLBuilder object
        /// </summary>
        protected abstract void AddColumns();

        /// <summary>
        ///  Set the values of the SQLBuilder object
        /// </summary>
        protected abstract void SetDataValues();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs the class and resets it to its default state
        /// </summary>
        /// <param name="DB">Reference to database object to use</param>
        public BLBase(clsAccessDatabse DB)
        {
            // Stored before Reset runs, so a Reset override may already use the database object.
            pDB = DB;
            // This calls the derived Reset before the derived constructor body runs, so an
            // override must touch only its own fields and never SQL.
            Reset();
        }
        #endregion

        #region Disposing
        /// <summary>
        /// Disposes of the instance
        /// </summary>
        public virtual void Dispose()
        {
            // SQL may still be null if no load or save ever ran, because it is only built on
            // demand.
            if (SQL != null)
            {
                SQL.Dispose();
                SQL = null;
            }
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Initializes the database object
        /// </summary>
        protected void InitSQL()
        {
            // The builder is created only once, so AddColumns never registers the same columns
            // twice. The transaction is taken again, as pDB may have begun one since.
            if (SQL != null)
            {
                SQL.Transaction = pDB.Transaction;
                return;
            }

            // The connection is captured here on first use.
            SQL = new SQLBuilder(TableName(), pDB.DBConn, pDB.Transaction);
            AddColumns();
        }

        /// <summary>
        /// Populates the object with data
        /// </summary>
        protected void SetData()
        {
            InitSQL();
            // Values are cleared before SetDataValues fills them again, so nothing from an earlier
            // save carries over.
            SQL.ResetData();
            SetDataValues();
        }
        #endregion
    }
}
