using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BulkMailer
{
    // Simple class for storing which mailing is attached to each tree node

    internal class MailingsTVItem
    {
        public int ID;
        public bool bFolder;
        public bool bDirty;

        public MailingsTVItem(int pID, bool pFolder)
        {
            ID = pID;
            bFolder = pFolder;
            bDirty = false;
        }
    }

    // Comparer that maps the default comparisons to what the file
    // browser wants. It compares the Index property for files so that
    // they stay in the order in which the mailing archive provided them.
    internal class MailingTreeNodeComparerText : IComparer
    {
        private System.Globalization.CompareInfo compare = null;

        public MailingTreeNodeComparerText(System.Globalization.CompareInfo compare)
        {
            this.compare = compare;
        }
        public int Compare(object x, object y)
        {
            TreeNode a = (TreeNode)x;
            TreeNode b = (TreeNode)y;

            MailingsTVItem aTag = null;
            MailingsTVItem bTag = null;

            if (a.Tag is MailingsTVItem)
            {
                aTag = (MailingsTVItem)a.Tag;
            }
            else
            {
                return -1;
            }

            if (b.Tag is MailingsTVItem)
            {
                bTag = (MailingsTVItem)b.Tag;
            }
            else
            {
                return -1;
            }

            var diff = 0;

            // Directories should appear above files
            if (aTag.bFolder && bTag.bFolder || !aTag.bFolder && !bTag.bFolder)
            {
                diff = compare.Compare(a.Text, b.Text);
            }
            else if (aTag.bFolder && !bTag.bFolder)
            {
                diff = -1;
            }
            else if (!aTag.bFolder && bTag.bFolder)
            {
                diff = 1;
            }

            // Not equal? OK just pass back the info.
            if (diff != 0)
            {
                return diff;
            }

            return a.Index - b.Index;
        }
    }

    internal class MailingTreeNodeComparerIndex : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode a = (TreeNode)x;
            TreeNode b = (TreeNode)y;

            MailingsTVItem aTag = null;
            MailingsTVItem bTag = null;

            if (a.Tag is MailingsTVItem)
            {
                aTag = (MailingsTVItem)a.Tag;
            }
            else
            {
                return -1;
            }

            if (b.Tag is MailingsTVItem)
            {
                bTag = (MailingsTVItem)b.Tag;
            }
            else
            {
                return -1;
            }

            var diff = 0;

            // Directories should appear above files
            if (aTag.bFolder && bTag.bFolder || !aTag.bFolder && !bTag.bFolder)
            {
                diff = aTag.ID - bTag.ID;
            }
            else if (aTag.bFolder && !bTag.bFolder)
            {
                diff = -1;
            }
            else if (!aTag.bFolder && bTag.bFolder)
            {
                diff = 1;
            }

            // Not equal? OK just pass back the info.
            if (diff != 0)
            {
                return diff;
            }

            return a.Index - b.Index;
        }
    }
}
