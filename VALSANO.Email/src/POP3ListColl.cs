using System.Collections;

namespace VALSANO.Email
{
	/// <summary>
	/// 邮件列表项
	/// </summary>
	public class POP3ListColl : CollectionBase
	{
        /// <summary>
        /// 邮件列表项实例
        /// </summary>
        public POP3ListItem this[int index]
		{
			get              
			{
				// The cast always succeeds for items stored through this class, because the setter
				// and the Add and Insert methods only accept POP3ListItem.
				return (POP3ListItem)(List[index]);                      
			}              
			set              
			{                     
				List[index]   =   value;              
			}       
		}
        /// <summary>
        /// 添加新的邮件列表项
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(POP3ListItem value) 
		{
			// Returns the zero-based index the item was stored at.
			return List.Add(value);
		}
        /// <summary>
        /// 添加新的邮件列表项
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="SizeBytes"></param>
        /// <returns></returns>
        public int Add(int ID , int SizeBytes)
		{
			// ID and SizeBytes start from their default values and are then set one by one.
			POP3ListItem _Item = default(POP3ListItem);
			_Item.ID = ID;
			_Item.SizeBytes = SizeBytes;
			return List.Add(_Item);
		}
        /// <summary>
        /// 插入一项
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, POP3ListItem value) 
		{
			// An index below zero or above Count throws ArgumentOutOfRangeException.
			List.Insert(index,value);
		}
        /// <summary>
        /// 移除邮件列表项
        /// </summary>
        /// <param name="value"></param>
        public void Remove(POP3ListItem value) 
		{
			// Only the first matching item is removed.
			List.Remove(value);
		}
    }
}
