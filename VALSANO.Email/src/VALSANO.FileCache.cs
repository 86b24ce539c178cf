/*
 * Maps file names to temporary names; an absent or empty name looks up as an empty string.
 */
using System.Collections.Generic;
using KS.Common;

namespace VALSANO.Email
{
    public class FileCacheCollection :Dictionary<string, string>
    {
      /// <summary>
      /// Empty names are skipped; a repeated name throws, as Dictionary.Add does.
      /// </summary>
      public void Add(string Filename,string Tempname)
        {
            if (string.IsNullOrEmpty(Filename)) return;
            base.Add(Filename, Tempname);
        }

        public string Find(string FName)
        {
            if (!string.IsNullOrEmpty(FName))
            {
                if (ContainsKey(FName))
                {
                    return this[FName].ToString();
                }
            }
            return string.Empty;
        }


    }
}
