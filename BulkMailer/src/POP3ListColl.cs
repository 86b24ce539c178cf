/*
 * Keeps a typed list of POP3ListItem objects on top of CollectionBase. The indexer casts on read,
 * and Add takes either a ready item or builds one from an ID and a size in bytes.
 */
using System.Collections;
using System.Windows.Forms;

namespace BulkMailer
{
    public class POP3ListColl : System.Collections.CollectionBase
    {
        public POP3ListItem this[ int index]  {
            get  {
                return ((POP3ListItem)(base.List[index]));
            }
            set  {
                base.List[index] = value;
            }
        }

        public int Add(POP3ListItem value)
        {
            return base.List.Add(value);
        }

        /// <summary>
        /// Fills a new item from the two numbers and returns the list index it was stored at, as
        /// the other Add does.
        /// </summary>
        public int Add(int ID, int SizeBytes)
        {
            POP3ListItem NewItem = new POP3ListItem();
            NewItem.ID = ID;
            NewItem.SizeBytes = SizeBytes;
            return base.List.Add(NewItem);
        }

        public void Insert(int index, POP3ListItem value)
        {
            base.List.Insert(index, value);
        }

        public void Remove(POP3ListItem value)
        {
            base.List.Remove(value);
        }
    }
}
