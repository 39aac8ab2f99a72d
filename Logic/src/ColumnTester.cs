/*
 * NUnit checks that Column keeps its constructor name and that Encompass raises High.
 */
using NUnit.Framework;

namespace Logic {
    [TestFixture]
	public class ColumnTester {
	Column fred = new Column ( 0, "fred", 0, 1, true );

	[Test]
	public void TestingTesting () {
	    Assert.AreEqual ( 0, 0 );
    }

	[Test]
	public void Constructor1 () {
	    Column a = new Column ( 0, "", 0, 1, true );
	    Assert.AreEqual ( "", a.Name );
    }

	[Test]
	public void Constructor2 () {
	    Assert.AreEqual ( "fred", fred.Name );
    }

	[Test]
	public void Encompass () {
	    // 3 exceeds fred's high of 1, so High becomes 3 while Low stays 0.
	    fred.Encompass ( 3 );
	    Assert.AreEqual ( 3.0, fred.High, 0.1 );
    }
}
}
