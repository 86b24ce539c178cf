using System;
using System.Collections;
using System.IO;
using BulkMailer;
using KS.DBImport;
using Xunit;

// Import of external address sources (KS.DBImport) through the program's code; sources are opened
// from parameters, so no dialog appears.
public class ImportTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "imp" + Guid.NewGuid().ToString("N"));

	public ImportTests()
	{
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "a.csv"), "Email;Name\r\na@x.de;Anna\r\nb@x.de;Bert\r\n");
	}

	public void Dispose() => Directory.Delete(dir, true);

	UniversalDB OpenCsv()
	{
		var udb = new UniversalDB(null);
		var p = new Hashtable { ["Filename"] = Path.Combine(dir, "a.csv"), ["Delimiter"] = ";", ["TextMarker"] = "\"", ["ConvertFromAscii"] = false, ["ColumnHeaders"] = true };
		Assert.True(udb.OpenCSV("", false, p, false));
		return udb;
	}

	[Fact]
	public void CsvOpensAndReopensWithItsParameters()
	{
		UniversalDB udb = OpenCsv();
		Assert.Equal(UniversalDB.DBFTypes.DBFTypeText, udb.dbType);
		Assert.Equal("b@x.de", udb.DS.Tables[0].Rows[1]["Email"]);
		Assert.True(udb.ReopenDatabase(udb.dbType, udb.ConnectionParams, 1));
		Assert.Single(udb.DS.Tables[0].Rows);
	}

	// Program is internal to BulkMailer.exe: its fields are reached by reflection.
	static readonly Type Prog = typeof(frmMain).Assembly.GetType("BulkMailer.Program");

	static string ExternEmail
	{
		get => (string)Prog.GetField("DBEFields").FieldType.GetField("EMail").GetValue(Prog.GetField("DBEFields").GetValue(null));
		set
		{
			object f = Prog.GetField("DBEFields").GetValue(null);
			f.GetType().GetField("EMail").SetValue(f, value);
			Prog.GetField("DBEFields").SetValue(null, f);
		}
	}

	[Fact]
	public void BmxFileRoundTrip()
	{
		// LoadExternDB repaints the main window; an empty one without a handle will do.
		Prog.GetField("fMainForm").SetValue(null, System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmMain)));
		ExternEmail = "Email";
		string bmx = Path.Combine(dir, "x.bmx");
		Type ext = Prog.Assembly.GetType("BulkMailer.UniversalDBExtender");
		Func<UniversalDB, string, bool> call = (u, m) => (bool)ext.GetMethod(m).Invoke(Activator.CreateInstance(ext, u), new object[] { bmx });
		Assert.True(call(OpenCsv(), "SafeExternDB"));
		Assert.Contains("DBType=DBFTypeText", File.ReadAllText(bmx));
		ExternEmail = "";
		var again = new UniversalDB(null);
		Assert.True(call(again, "LoadExternDB"));
		Assert.Equal(2, again.DS.Tables[0].Rows.Count);
		Assert.Equal("Email", ExternEmail);
	}

	[Fact]
	public void GenderIsDetectedFromSalutationsAndCodes()
	{
		var g = new GenderDetection();
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("Herr"));
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGender("Mrs."));
		Assert.Equal(GenderDetection.Genders.Male, g.DetectGender("2"));
		Assert.Equal(GenderDetection.Genders.Unknown, g.DetectGender("Dr."));
		string title = "Frau Dr.";
		Assert.Equal(GenderDetection.Genders.Female, g.DetectGenderAndRemoveFromString(ref title));
		Assert.Equal("Dr.", title);
	}
}
