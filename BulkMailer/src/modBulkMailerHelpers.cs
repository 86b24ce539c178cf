/*
 * Cleans up text and HTML for mailings, splits academic titles off a name, builds display names,
 * resolves group names to database IDs and maps salutation keys to resource texts. The methods are
 * independent static helpers and share no state; GetTitleFromName is the only caller here of the
 * private GetTitelA. Failure paths return an empty string, 0 or the unchanged input rather than
 * throwing, and GetGroupID also shows an error box when asked.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Data.Common;
using KS.Common;

namespace BulkMailer
{
	internal static class modBulkMailerHelpers
	{
public static string BeautifyPlainText(string PlainText)
{
    // A null input yields an empty string rather than an exception.
    if (PlainText is null) return "";

    string[] lines = KS.Common.Strings.SplitLines(PlainText);
    var sb = new System.Text.StringBuilder(PlainText.Length + 1024);

    // With atStart set, a leading blank line appends nothing but sets prevBlank, so every
    // following blank line is also skipped until text appears.
    bool atStart = true; // führende Leerzeilen unterdrücken
    bool prevBlank = false;

    foreach (string raw in lines)
    {
        string line = raw.Trim();
        // A run of blank lines collapses to one CRLF. For example "  a", "", "", " b" gives
        // "a\r\n\r\nb\r\n". A trailing run also leaves one blank line.
        if (line.Length == 0)
        {
            if (!prevBlank && !atStart)
                sb.Append("\r\n");
            prevBlank = true;
        }
        else
        {
            prevBlank = false;
            // Each kept line is trimmed and ends in CRLF, whatever line ending the input used.
            sb.Append(line).Append("\r\n");
        }
        atStart = false;
    }
    return sb.ToString();
}


        // Grundsätzlich, wenn vorhanden, ID zurückgeben -> wenn keine, dann wird neue angelegt.
        public static int GetGroupID(string Group, bool CreateNew, bool ShowError)
        {
            string sql;
            int newGroupID;
            var gL = new BulkMailer.BL.GroupList(Program.AddressDB);
            try
            {
                // Looks up the group by its exact name. ConvertNullSQL produces the value part of
                // the SQL text.
                sql = "select ID from Gruppen WHERE Gruppe=" + KS.Common.Strings.ConvertNullSQL(Group);
                // SafeInt turns the scalar into an int, and only a value above 0 counts as a found
                // ID.
                newGroupID = KS.Common.ObjectExtensions.SafeInt(Program.AddressDB.ExecuteScalar(sql));

                if (newGroupID > 0)
                    return newGroupID;

                // wenn Gruppe nicht vorhanden, anlegen
                if (!CreateNew)
                {
                    if (ShowError)
                        Program.ErrMsgBox("GroupID not found.");
                    // A result of 0 means no group was found or an error occurred, so callers must
                    // treat 0 as failure.
                    return 0;
                }
                gL.Gruppe = Group;
                // New groups always get AnredeArt 1, and the ID returned is whatever InsertGroup
                // returns.
                gL.AnredeArt = 1;
                newGroupID = gL.InsertGroup();
                return newGroupID;
            }
            catch (Exception ex)
            {
                if (ShowError)
                    Program.ErrMsgBox(ex.Message);
                return 0;
            }
            finally
            {
                // The GroupList is disposed on every path, including an early return of a found ID
                // and the error path.
                gL.Dispose();
            }
        }

        public static string GetDisplayName(string Title, string FirstName, string SecondName, string LastName, string Company)
        {
            // Null parts concatenate as empty strings. For example Title "Dr.", FirstName "Anna",
            // SecondName "", LastName "Berg" gives "Dr. Anna  Berg", and the Replace turns that
            // into "Dr. Anna Berg".
            string sRetVal = (Title + " " + FirstName + " " + SecondName + " " + LastName).Replace("  ", " ").Trim();
            if (sRetVal == "")
            {
                // Company is used only when every name part is empty or whitespace.
                sRetVal = Company.Trim() ;
            }
            return sRetVal;
        }

        private static string GetTitelA(string Titel, ref string Name)
		{
			string sRetVal = "";
			// The match ignores case and can hit anywhere in the name, not only at a word start.
			// InStr gives a 1-based position, and 0 means not found.
			int pos = KS.Common.Strings.InStr(1, Name.ToUpper(), Titel.ToUpper());
			if (pos > 0)
			{
				// The returned title takes the spelling passed in, not the casing found in the
				// name.
				sRetVal = Titel;
				Name = KS.Common.Strings.DeleteStr(Name, pos, Titel.Length).Trim();
				// A hyphen left after the title is removed so compound titles split cleanly. For
				// example "Dipl.-Ing. Huber" becomes "-Ing. Huber" and then "Ing. Huber", so the
				// later "Ing." check still matches.
				if (KS.Common.Strings.StrLeft(Name, 1) == "-")
				{
					Name = KS.Common.Strings.DeleteStr(Name, 1, 1).Trim();
				}
			}
			return sRetVal;
		}

		public static string GetTitleFromName(ref string strName)
		{
			string sRetVal = "";
			string tmpTitel;
			// An empty name returns at once, and strName is left untouched.
			if (strName == "")
			{
				return "";
			}

			// Each check removes its title from strName through the ref parameter, so the caller
			// is left with the name without titles. For example "Prof. Dr. Meier" returns "Prof.
			// Dr." and leaves strName as "Meier".
			tmpTitel = GetTitelA("Prof.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Dr.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			// A second "Dr." check catches a doubled title. For example "Dr. Dr. Weber" returns
			// "Dr. Dr.".
			tmpTitel = GetTitelA("Dr.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("med.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("vet.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Dipl.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Mag.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Ing.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Phys.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Phil.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Psych.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Biol.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Jur.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Kfm.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("Volksw.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("habil.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			tmpTitel = GetTitelA("hc.", ref strName);
			if (tmpTitel != "")
			{
				sRetVal = sRetVal + " " + tmpTitel;
			}
			// Every title is added with a leading space, so the final Trim removes only the first
			// one.
			return sRetVal.Trim();
		}

        // PURPOSE: Removes all SCRIPT and NOSCRIPT tags from an HTML string.
        // ACCEPTS: strHTML --> HTML language string
        // RETURNS: An HTML language string
        public static string ClearScriptTags(string strHTML)
		{
			// ToUpper makes the tag search case-insensitive. Each pass removes one block, and the
			// loop repeats until no "<SCRIPT" is left.
			while (KS.Common.Strings.InStr(strHTML.ToUpper(), "<SCRIPT") > 0)
			{
				strHTML = KS.Common.Strings.DeleteBlock(strHTML, "<SCRIPT", "</SCRIPT>");
			}

			// NOSCRIPT opening and closing tags are removed separately, up to their ">", so the
			// text between them stays.
			while (KS.Common.Strings.InStr(strHTML.ToUpper(), "<NOSCRIPT>") > 0)
			{
				strHTML = KS.Common.Strings.DeleteBlock(strHTML, "<NOSCRIPT", ">");
			}

			while (KS.Common.Strings.InStr(strHTML.ToUpper(), "</NOSCRIPT>") > 0)
			{
				strHTML = KS.Common.Strings.DeleteBlock(strHTML, "</NOSCRIPT", ">");
			}

			// Every CRLF pair is removed entirely, not reduced to a single break.
			strHTML = strHTML.Replace("\r\n\r\n", "");
            return strHTML;
		}

        public static string ClearMetaTags(string strHTML)
        {
            // Null, empty or whitespace-only input is returned as it came.
            if (string.IsNullOrWhiteSpace(strHTML))
                return strHTML;

            // Output-Puffer in angemessener Größe vorbelegen
            var sb = new System.Text.StringBuilder(strHTML.Length);

            // Parser für Tags/Text (meta gefiltert)
            var h = new VALSANO.HtmlHelpers.HtmlZap();
            h.SetTagFilter("meta");                // viele weitere Filter möglich: "script", "style", "img", ...
            bool metaRemoved = false;

            h.LoadHtml(strHTML);                   // HTML einlesen

            while (!h.EOF)
            {
                if (h.IsTag)
                {
                    if (h.Tag.Name == "meta")
                    {
                        // Set for every meta tag. A kept meta tag resets it when appended, so only
                        // a dropped one suppresses the line break that follows.
                        metaRemoved = true;

                        // meta-Tags mit charset oder http-equiv entfernen
                        if (!string.IsNullOrEmpty(h.Tag.AttributeValue("charset")) ||
                            !string.IsNullOrEmpty(h.Tag.AttributeValue("http-equiv")))
                        {
                            // Meta tags that carry charset or http-equiv are dropped by advancing
                            // without appending.
                            h.NextSlice();
                            continue;
                        }

                        // generator-Tag entfernen
                        string nameLower = h.Tag.AttributeValue("name").ToLowerInvariant();
                        if (nameLower == "generator")
                        {
                            h.NextSlice();
                            continue;
                        }
                    }

                    // übrige Tags als Ganzes ausgeben
                    sb.Append(h.Tag.ToString());
                    metaRemoved = false;
                }
                else
                {
                    // Doppelte Zeilenumbrüche vermeiden, wenn gerade ein meta-Tag entfernt wurde
                    if (!(metaRemoved && h.CurrentSliceText == "\r\n"))
                        sb.Append(h.CurrentSliceText);
                    metaRemoved = false;
                }

                h.NextSlice();
            }

            return sb.ToString();
        }

		public static string URLDecode(string S)
		{
			return URLDecode(S, "UTF-8");
		}

		public static string URLDecode(string S, string CodePage)
		{
			// An empty code page falls back to UTF-8.
			if (CodePage == "")
			{
				CodePage = "UTF-8";
			}
			try
			{
				return VALSANO.HtmlHelpers.HttpUtility.UrlDecode(S, Encoding.GetEncoding(CodePage));
			}
			catch (Exception ex)
			{
				// An unknown code page name or a decoding failure returns the input unchanged.
				return S;
			}
		}
		public static string GetDefaultAnrede(string Key)
		{
			// A null key becomes "" and, like any unknown key, returns an empty string. The keys
			// are matched case-sensitively.
			switch (Key ?? "")
			{
				case "U1":
					{
						return BulkMailer.Properties.Resources.SALU1;
					}

				case "U2":
					{
						return BulkMailer.Properties.Resources.SALU2;
					}

				case "U3":
					{
						return BulkMailer.Properties.Resources.SALU3;
					}

				case "W1":
					{
						return BulkMailer.Properties.Resources.SALW1;
					}

				case "W2":
					{
						return BulkMailer.Properties.Resources.SALW2;
					}

				case "W3":
					{
						return BulkMailer.Properties.Resources.SALW3;
					}

				case "M1":
					{
						return BulkMailer.Properties.Resources.SALM1;
					}

				case "M2":
					{
						return BulkMailer.Properties.Resources.SALM2;
					}

				case "M3":
					{
						return BulkMailer.Properties.Resources.SALM3;
					}

				default:
					{
						return "";
					}
			}
		}

    }

}
