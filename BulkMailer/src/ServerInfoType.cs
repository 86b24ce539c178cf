/*
 * Plain value record for one server: platform code, name, version numbers, type and comment.
 */
namespace BulkMailer
{
	#region Object models
	
	public struct ServerInfoType
	{
		public int    PlatformId;
		public string ServerName;
		public int    VersionMajor;
		public int    VersionMinor;
		public int    type;
		public string Comment;

	}
	#endregion Object models
}
