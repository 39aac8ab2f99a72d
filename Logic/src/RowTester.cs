// Tester for the Row class
using System;
using NUnit.Framework;

namespace Logic {
    [TestFixture]
	public class RowTester {
	const string fred = "fred\t1.0\t2.0";

	[Test]
	public void TestingTesting () {
	    Assert.AreEqual ( 0, 0 );
    }

	/// <summary>
	/// Builds a Row from the line and checks only the name it extracts.
	/// </summary>
	void Name ( string line, string name ) {
		Row row = new Row ( line );
		Assert.AreEqual ( name, row.Name );
	}

	[Test]
	public void Constructor1 () {
	    // An empty line splits into one empty field, so the name is empty and there are no values.
	    Name ( "", "" );
    }

	[Test]
	public void Constructor2 () {
	    Name ( "fred", "fred" );
    }

	[Test]
	public void Constructor3 () {
	    // The leading space is trimmed before splitting.
	    Name ( " fred", "fred" );
    }

	[Test]
	public void Constructor4 () {
	    Name ( fred, "fred" );
    }


	[Test]
	public void ItemCount () {
	    Row row = new Row ( fred );
	    // The name field is not counted, leaving the two numbers.
	    Assert.AreEqual ( 2, row.Count );
    }

	[Test]
	public void Item () {
	    Row row = new Row ( fred );
	    // With no tolerance given, the doubles are compared exactly.
	    Assert.AreEqual ( 1.0, row.Value ( 0 ) );
    }

}
}
