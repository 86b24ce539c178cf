// Stand-in for CompactDb.exe (compacting an Access file): CompactDb "<file>" "<compacted copy>"
// writes a compacted copy of the database file; exit code 0 on success, else the error on stderr.
using System;
using Mono.Data.Sqlite;

internal static class CompactDb
{
    private static int Main(string[] args)
    {
        try
        {
            if (args.Length != 2) throw new ArgumentException("Usage: CompactDb <file> <target>");
            string source = args[0].Replace('\\', '/'), target = args[1].Replace('\\', '/');
            if (!System.IO.File.Exists(source)) throw new System.IO.FileNotFoundException("Could not find file '" + source + "'.");
            System.Data.OleDb.AccessText.Register();
            using (var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = source, FailIfMissing = true }.ToString()))
            using (var k = new SqliteCommand("VACUUM INTO ?", c))
            {
                c.Open();
                k.Parameters.Add(new SqliteParameter { Value = target });
                k.ExecuteNonQuery();
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }
}
