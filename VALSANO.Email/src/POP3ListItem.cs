/*
 * Pairs a POP3 message number with its size in bytes.
 */
namespace VALSANO.Email
{
	using System;
	using System.Net.Sockets;
	#region Object Models
	public struct POP3ListItem
	{
		public int ID;
		public int SizeBytes;
	}
	#endregion Object Models
}
