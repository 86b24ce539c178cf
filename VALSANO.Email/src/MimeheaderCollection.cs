/*
 * Keeps an ordered list of MimeHeader items on top of CollectionBase, casting each item back from
 * the untyped inner list when read.
 */
using System.Collections;

namespace VALSANO.Email
{
	public class MimeheaderCollection : CollectionBase 
	{
		public MimeHeader this[int index]
		{
			get { return (MimeHeader)List[index]; }
			set { List[index] = value; }
		}
		public int Add(MimeHeader value)
		{
			return List.Add(value);
		}
		/// <summary>
		/// Builds a new header from the field and value pair and returns its position in the list.
		/// </summary>
		public int Add(string Field,string Value)
		{
			MimeHeader objValue=new MimeHeader();
			objValue.Field=Field;
			objValue.Value=Value;
			return List.Add(objValue);
		}
		public void Insert(int index, MimeHeader value)
		{
			List.Insert(index, value);
		}
		public void Remove(MimeHeader value)
		{
			List.Remove(value);
		}
	}
}
