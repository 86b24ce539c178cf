/*
 * Names the two database engines the program can target.
 */
namespace BulkMailer
{
	public enum DBMSTypes
	{
		MSSQLServer,
		MSAccess
	}
}
