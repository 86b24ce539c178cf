using System;
using System.IO;
using System.Text;
using KS.Common;
using Microsoft.Win32;
using Xunit;

namespace BulkMailer.Tests
{
    // Regeln von KS.Common, auf die Einstellungen, Lizenz, Import und Mailaufbau bauen.
    public class KSCommonTests
    {
        [Fact]
        public void RegistrySettingRoundTripAndDefault()
        {
            // A unique subkey per run, removed in finally.
            string section = @"Software\BulkMailerTests\" + Guid.NewGuid().ToString("N");
            var reg = new KSRegistry { RegTree = KSRegistry.RegTrees.HK_CURRENT_USER, sectionKey = section, valueKey = "MainLeft", defaultValue = 42 };
            try
            {
                Assert.False(reg.SectionExists());
                // While the value is missing, defaultValue is returned.
                Assert.Equal(42, reg.value);
                reg.value = 7;
                // Overwritten with a bool; it is read back through SafeBool.
                reg.value = true;
                Assert.True(reg.SectionExists());
                // RegTree is not set here, so this passes only if the default tree is the current
                // user's.
                Assert.True(new KSRegistry { sectionKey = section, valueKey = "MainLeft" }.value.SafeBool());
                // A missing value with no default reads as null.
                Assert.Null(new KSRegistry { sectionKey = section, valueKey = "Missing" }.value);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(section, false); }
        }

        [Fact]
        public void IniWriteReadKeepsOtherEntries()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Written in code page 1252, with a comment line and a blank line between the
                // sections.
                File.WriteAllText(file, "; Kommentar\r\n[Connection]\r\nType=CSV\r\n\r\n[Version]\r\nMajor=8\r\n", Encoding.GetEncoding(1252));
                var ini = new INIFile { Filename = file };
                // Section and key match without regard to case, but the key is written back as
                // "MAJOR".
                ini.INIWrite("version", "MAJOR", "9");
                // The value may itself contain "=". The new key goes to the end of its section,
                // before the blank line.
                ini.INIWrite("Connection", "Folder001", "Köln=Mitte");
                ini.INIWrite("EMail", "a@b.de", "x");
                Assert.Equal("9", ini.INIRead("Version", "Major", "0"));
                Assert.Equal("Köln=Mitte", ini.INIRead("CONNECTION", "folder001"));
                // A key that is missing returns the given default.
                Assert.Equal("dflt", ini.INIRead("EMail", "c@d.de", "dflt"));
                Assert.Equal(new[] { "Type", "Folder001" }, ini.INIReadKeys("Connection"));
                // The comment, the order of entries and the blank lines are all kept.
                Assert.StartsWith("; Kommentar\r\n[Connection]\r\nType=CSV\r\nFolder001=Köln=Mitte\r\n\r\n[Version]\r\nMAJOR=9\r\n", File.ReadAllText(file));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void SafeConversionsOfNullDbNullAndBadText()
        {
            Assert.Equal("", DBNull.Value.SafeString());
            Assert.Equal("", ((object)null).SafeString());
            Assert.Equal(0, DBNull.Value.SafeInt());
            // Text with trailing letters gives the default; surrounding blanks are trimmed; "3.0"
            // gives 3.
            Assert.Equal(-2, ObjectExtensions.SafeInt("25x", -2));
            Assert.Equal(250, ObjectExtensions.SafeInt(" 250 ", -2));
            Assert.Equal(3, "3.0".SafeInt());
            Assert.False(DBNull.Value.SafeBool());
            Assert.True("True".SafeBool());
            // -1 counts as true.
            Assert.True(((object)(-1)).SafeBool());
            Assert.False("nein".SafeBool());
            Assert.True("12".IsNumeric());
            Assert.False(((object)"1a").IsNumeric());
            Assert.False(DBNull.Value.IsDate());
            Assert.Equal("NULL", "".ConvertNullSQL());
            // Single quotes are doubled; an empty string becomes NULL.
            Assert.Equal("'O''Neil'", "O'Neil".ConvertNullSQL());
        }

        [Fact]
        public void StringRulesArePositionBasedLikeVB()
        {
            Assert.Equal(0, Strings.InStr("abc", "x"));
            // Positions are 1-based: from position 3 in "a<b><c>", the next "<" is at 5; a start
            // past the end gives 0.
            Assert.Equal(5, Strings.InStr(3, "a<b><c>", "<"));
            Assert.Equal(0, Strings.InStr(9, "abc", "a"));
            // Position 5 of "+OK 2 320" is the "2".
            Assert.Equal("2 320", Strings.StrMid("+OK 2 320", 5));
            Assert.Equal("", Strings.StrMid("abc", 4));
            Assert.Equal("b", Strings.StrMid("abc", 2, 1));
            // A lone LF also ends a line, and a trailing CRLF yields an empty last line.
            Assert.Equal(new[] { "a", "", "b", "" }, Strings.SplitLines("a\r\n\nb\r\n"));
            // With a limit of 2, the rest stays whole, colons included.
            Assert.Equal(new[] { "Subject", " a:b" }, Strings.Split("Subject: a:b", ":", 2));
            int pos = 1;
            Assert.Equal("LOGIN PLAIN", Strings.FindBlock("250-AUTH LOGIN PLAIN\r\n250 OK", "AUTH ", "\r\n", ref pos));
            // "250-AUTH LOGIN PLAIN" is 20 characters and the CRLF takes 21 and 22, so pos points
            // just past the end marker.
            Assert.Equal(23, pos);
            // Without an end marker the result is empty.
            Assert.Equal("", Strings.FindBlock("<a@b.de", "<", ">"));
            // Markers match without regard to case; an unclosed block is deleted to the end.
            Assert.Equal("ab", Strings.DeleteBlock("a<Script x>1</SCRIPT>b", "<SCRIPT", "</SCRIPT>"));
            Assert.Equal("a", Strings.DeleteBlock("a<script>open", "<SCRIPT", "</SCRIPT>"));
            Assert.True(Strings.StrLike("INFO@SPAM.DE", "*@SPAM.DE"));
            // [A-C] is a character class, # one digit and ? any one character.
            Assert.True(Strings.StrLike("A1@X.DE", "[A-C]#@?.DE"));
            // The pattern must match up to the end of the text.
            Assert.False(Strings.StrLike("INFO@SPAM.DE.COM", "*@SPAM.DE"));
            Assert.Equal("xY", Strings.ReplaceNoCase("xabc", "ABC", "Y"));
            Assert.True("a.b@c.de".IsValidEmail());
            Assert.False(Strings.IsValidEmail("a b@c.de"));
        }

        [Fact]
        public void TextFileFallsBackToAnsiAndReportsErrors()
        {
            string file = Path.GetTempFileName();
            try
            {
                // These bytes are not valid UTF-8, so loading has to fall back to ANSI.
                File.WriteAllBytes(file, Encoding.GetEncoding(1252).GetBytes("Grüße"));
                Assert.Equal("Grüße", TextFile.LoadTextFile(file));
                Assert.Equal(0, TextFile.TextFileLastError);
                Assert.True(TextFile.SaveTextFile(file, "€", false));
                Assert.Equal("€", TextFile.LoadTextFile(file));
                // A missing file gives "" and sets both error fields.
                Assert.Equal("", TextFile.LoadTextFile(file + ".fehlt"));
                Assert.NotEqual(0, TextFile.TextFileLastError);
                Assert.NotEqual("", TextFile.TextFileLastErrorDescription);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void BlowFishLicenseTextOnlyOpensWithItsKey()
        {
            var bf = new BlowFishCS.BlowFish(Encoding.UTF8.GetBytes("Schlüssel")) { NonStandard = false };
            string cipher = bf.Encrypt_CBC("kunde@firma.de");
            // 48 hex digits are 24 bytes, three 8-byte blocks for a 14-byte text.
            Assert.Matches("^[0-9a-f]{48}$", cipher);
            Assert.Equal("kunde@firma.de", bf.Decrypt_CBC(cipher));
            var other = new BlowFishCS.BlowFish(Encoding.UTF8.GetBytes("anderer"));
            // A wrong key may throw or may give other text; in both cases an exception is raised
            // here.
            Assert.ThrowsAny<Exception>(() => Assert.Equal("kunde@firma.de", other.Decrypt_CBC(cipher)));
        }
    }
}
