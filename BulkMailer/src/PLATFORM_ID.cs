/*
 * Platform codes with fixed integer values, so stored ints cast back directly.
 */
namespace BulkMailer
{
	public enum PLATFORM_ID
	{
		PLATFORM_ID_DOS		= 300,
		PLATFORM_ID_OS2		= 400,
		PLATFORM_ID_NT		= 500,
		PLATFORM_ID_OSF		= 600,
		PLATFORM_ID_VMS		= 700
	}
}
