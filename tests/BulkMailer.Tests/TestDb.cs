using System;
using System.IO;
using BulkMailer.BL;
using Xunit;

// Forms and GDI+ (libgdiplus) are not safe on several threads at once; tests also share Program's statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BulkMailer.Tests
{
    /// <summary>A temporary folder per test, with databases of the Access stand-in made by the program's DDL.</summary>
    public class TestDb : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "bmtest" + Guid.NewGuid().ToString("N"));

        public TestDb() => Directory.CreateDirectory(Dir);

        public virtual void Dispose() => Directory.Delete(Dir, true);

        protected clsAccessDatabse Create(string name, params string[] ddl)
        {
            string file = Path.Combine(Dir, name);
            File.WriteAllBytes(file, new byte[0]);
            var db = new clsAccessDatabse { Filename = file };
            db.Connect();
            foreach (string sql in ddl) db.ExecuteUpdateSQL(sql);
            return db;
        }
    }
}
