/*
 * Turns a display-form mail address into the bare address and resolves the local host name for
 * mail use, falling back to localhost.
 */
using System;
using System.Net;
namespace VALSANO.Email
{
    public static class EmailHelpers
    {
        public static string NormalizeEmailAddress(string email)
        {
            if (string.IsNullOrEmpty(email))
                return email;

            // Only the first '<' counts, and the '>' is searched after it: " Name < x > " gives
            // "x", while a '<' with no '>' after it falls through to the trimmed whole input.
            int idx = email.IndexOf('<');
            if (idx >= 0)
            {
                int idx2 = email.IndexOf('>', idx);
                if (idx2 > idx)
                {
                    return email.Substring(idx + 1, idx2 - idx - 1).Trim();
                }
            }

            // Fallback, wenn kein <> vorhanden ist
            return email.Trim();
        }
        public static string FQDN()
        {
            string Lanname = "";
            try
            {
                // The resolved name is stripped of '?' and spaces; a DNS failure, an empty name or
                // a name made only of those characters all yield "localhost".
                Lanname = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).HostName?.Trim() ?? "";
                if (string.IsNullOrEmpty(Lanname))
                {
                    Lanname = "localhost";
                }
                Lanname = Lanname.Replace("?", "");
                Lanname = Lanname.Replace(" ", "");
                if (Lanname.Length == default)
                {
                    Lanname = "localhost";
                }
            }
            catch (Exception ex)
            {
                Lanname = "localhost";
            }
            return Lanname;
        }
    }
}
