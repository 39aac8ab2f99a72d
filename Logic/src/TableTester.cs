using System.IO;
using NUnit.Framework;

namespace Logic {
    [TestFixture]
	public class TableTester {
	[Test]
	public void Read () {
	    string path = Path.GetTempFileName ();
	    // The last line has no line end and is read all the same.
	    File.WriteAllText ( path, "x\ty\n" + "a\t1\t-2\n" + "b\t3\t5" );
	    Table t = new Table ( path );
	    Assert.AreEqual ( 2, t.Rows.Length );
	    Assert.AreEqual ( "b", t.Rows[1].Name );
	    Assert.AreEqual ( 2, t.Columns.Length );
	    Column y = t.Columns[1];
	    Assert.AreEqual ( "y", y.Name );
	    Assert.AreEqual ( 1, y.Index );
	    Assert.AreEqual ( -2.0, y.Low );
	    Assert.AreEqual ( 5.0, y.High );
	    Assert.IsTrue ( y.RightsideUp );
	    // Both readers are closed: nothing else holds the file.
	    File.Open ( path, FileMode.Open, FileAccess.ReadWrite, FileShare.None ).Close ();
	    File.Delete ( path );
    }
}
}
