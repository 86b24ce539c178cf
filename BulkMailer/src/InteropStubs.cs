/*
 * Holds small helper types for the mailer: a sink that answers every HTML document event without
 * acting on it, a dictionary from attached file names to temporary names, and an ordered list of
 * MIME header field/value pairs. The types share no state, so callers create and fill each
 * instance on its own.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BulkMailer
{
	/// <summary>
	/// Implements every member of the MSHTML document event interface as an empty handler, so an
	/// instance can be attached wherever that interface is required while ignoring all events.
	/// </summary>
	public class IEHTMLDocumentEvents : mshtml.HTMLDocumentEvents2
	{
		[CLSCompliant(false)]
		public void onactivate(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onafterupdate(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		/// <summary>
		/// Each handler that returns bool returns true, which leaves the event's default browser
		/// action uncancelled.
		/// </summary>
		[CLSCompliant(false)]
		public bool onbeforeactivate(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public bool onbeforedeactivate(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onbeforeeditfocus(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onbeforeupdate(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void oncellchange(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onclick(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public bool oncontextmenu(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public bool oncontrolselect(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void ondataavailable(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void ondatasetchanged(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void ondatasetcomplete(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool ondblclick(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void ondeactivate(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool ondragstart(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public bool onerrorupdate(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onfocusin(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onfocusout(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onhelp(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onkeydown(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onkeypress(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onkeyup(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onmousedown(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onmousemove(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onmouseout(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onmouseover(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onmouseup(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onmousewheel(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onpropertychange(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onreadystatechange(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onrowenter(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onrowexit(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public void onrowsdelete(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onrowsinserted(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public void onselectionchange(mshtml.IHTMLEventObj pEvtObj)
		{
			return;
		}
		[CLSCompliant(false)]
		public bool onselectstart(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
		[CLSCompliant(false)]
		public bool onstop(mshtml.IHTMLEventObj pEvtObj)
		{
			return true;
		}
	}

	// this is used to hold the Tempname and Filename pairs of any attached files
	public class FileCacheCollection : System.Collections.DictionaryBase
	{
		public void Add(string Filename, string Tempname)
		{
			// An empty file name is ignored rather than stored; a null name throws on the Length
			// check before reaching the dictionary.
			if (Filename.Length == 0) 
			{
				return;
			}

			// Keys are unique: adding a file name that is already present throws ArgumentException
			// from the underlying hashtable instead of overwriting the stored temporary name.
			Dictionary.Add (Filename, Tempname);
		}
		/// <summary>
		/// Returns the temporary name stored for a file name, with string.Empty as the not-found
		/// result; after Add("a.txt", "t1.tmp"), Find("a.txt") gives "t1.tmp", and before it gives
		/// "".
		/// </summary>
		public string Find(string FName)
		{
			if (Dictionary.Contains(FName)) 
			{
				return Dictionary[FName].ToString();
			} 
			else 
			{
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// A single header held as its name and value, with neither one checked.
	/// </summary>
	public class MimeHeader
	{
		public string Field;
		public string Value;
	}

	/// <summary>
	/// Keeps headers in insertion order and allows duplicates; CollectionBase's validation rejects
	/// null entries.
	/// </summary>
	public class MimeheaderCollection : System.Collections.CollectionBase
	{
		public MimeHeader this[int index]
		{
			get
			{
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException; the cast
				// succeeds because the typed members accept only MimeHeader values.
				return ((MimeHeader)(List[index]));
			}

			set
			{
				List[index] = value;
			}
		}

		public int Add(MimeHeader value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Builds a new header from the two strings and appends it, returning its zero-based
		/// position, so the first header added returns 0.
		/// </summary>
		public int Add(string Field, string Value)
		{
			MimeHeader NewValue;

			NewValue = new MimeHeader();
			NewValue.Field = Field;
			NewValue.Value = Value;
			return List.Add(NewValue);
		}

		public void Insert(int index, MimeHeader value)
		{
			List.Insert(index, value);
		}

		public void Remove(MimeHeader value)
		{
			// Removal matches by reference because MimeHeader does not override Equals; passing a
			// header that is not in the list makes CollectionBase throw ArgumentException.
			List.Remove(value);
		}

	}
}
