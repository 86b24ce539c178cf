using System.Runtime.CompilerServices;

// Die Tests erreichen Program und die internen Klassen dieses Programms direkt.
[assembly: InternalsVisibleTo("BulkMailer.Tests")]
