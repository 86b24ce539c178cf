/*
 * A TreeView subclass that adds nothing to the base control.
 */
using System.Windows.Forms;

namespace BulkMailer
{
    public class TreeViewEx : TreeView
    {
        public TreeViewEx()
        {
        }
    }
}
