/*
 * Two column types a SQL Server boolean value may be stored as.
 */
namespace BulkMailer
{
	public enum SQLServerBoolTypes
	{
		boolBit,				//0
		boolTinyInt				//1
	}
}
