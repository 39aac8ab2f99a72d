/*
 * NUnit tests for LinearIntegerRange covering emptiness, half-open containment, equality of empty
 * ranges, overlap, abutting, growth by Encompass, length, intersection and union, each built from
 * small ranges.
 */
using System;
using NUnit.Framework;

namespace Logic {
    [TestFixture]
	public class LinearIntegerRangeTester {

	[Test]
	public void Empty () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    Assert.IsTrue ( a.IsEmpty () );

	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    Assert.IsFalse ( b.IsEmpty () );

	    // The constructor orders its arguments, so (1, 0) becomes [0, 1) and is not empty.
	    LinearIntegerRange f = new LinearIntegerRange ( 1, 0 );
	    Assert.IsFalse ( f.IsEmpty () );
    }

	[Test]
	public void Contains () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    Assert.IsFalse ( a.Contains ( 0 ) );

	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    Assert.IsTrue ( b.Contains ( 0 ) );
	    // High is exclusive: [0, 1) holds only 0.
	    Assert.IsFalse ( b.Contains ( 1 ) );
	    Assert.IsFalse ( b.Contains ( -1 ) );
    }

	[Test]
	public void Equality () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );

	    LinearIntegerRange b = new LinearIntegerRange ( 5, 5 );

	    LinearIntegerRange f = new LinearIntegerRange ( 0, 1 );

	    // Any two empty ranges are equal whatever their bounds, so (0,0) equals (5,5).
	    Assert.IsTrue ( a == b );
	    Assert.IsFalse ( a == f );
    }

	[Test]
	public void Intersects () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    LinearIntegerRange f = new LinearIntegerRange ( 1, 4 );
	    LinearIntegerRange g = new LinearIntegerRange ( 3, 6 );
	    LinearIntegerRange h = new LinearIntegerRange ( 2, 3 );

	    Assert.IsFalse ( a.Intersects ( b ) );
	    Assert.IsFalse ( b.Intersects ( a ) );

	    Assert.IsTrue ( b.Intersects ( b ) );

	    // [1,4) and [0,1) only touch at 1; neither contains the other's low or top, so they do not
	    // intersect.
	    Assert.IsFalse ( f.Intersects ( b ) );

	    Assert.IsTrue ( f.Intersects ( g ) );
		Assert.IsTrue ( f.Intersects ( h ) );
		Assert.IsTrue ( g.Intersects ( f ) );
		// f contains h's low and top, though [2,3) holds neither of f's endpoints 1 and 3.
		Assert.IsTrue ( h.Intersects ( f ) );
    }

	[Test]
	public void Abuts () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    LinearIntegerRange f = new LinearIntegerRange ( 1, 4 );
	    LinearIntegerRange g = new LinearIntegerRange ( 3, 6 );
	    LinearIntegerRange h = new LinearIntegerRange ( 2, 3 );

	    Assert.IsFalse ( a.Abuts ( b ) );
	    Assert.IsFalse ( b.Abuts ( a ) );

	    // b's high 1 equals f's low 1, so they abut in either order.
	    Assert.IsTrue ( b.Abuts ( f ) );
	    Assert.IsTrue ( f.Abuts ( b ) );

	    Assert.IsFalse ( f.Abuts ( g ) );
		Assert.IsFalse ( g.Abuts ( f ) );
		Assert.IsFalse ( f.Abuts ( h ) );
		Assert.IsFalse ( h.Abuts ( f ) );
		// [0,1) and [3,6) are disjoint with a gap, so neither abuts nor intersects.
		Assert.IsFalse ( b.Abuts ( g ) );
		Assert.IsFalse ( g.Abuts ( b ) );
    }

	[Test]
	public void Encompass () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    // Encompass on an empty range makes it exactly [4, 5), since a top of 4 sets high to 5.
	    a.Encompass ( 4 );
	    Assert.IsTrue ( a == new LinearIntegerRange ( 4, 5) );
	    a.Encompass ( 2 );
	    Assert.IsTrue ( a == new LinearIntegerRange ( 2, 5) );
	    // 7 is above top 4, so top becomes 7 and high 8.
	    a.Encompass ( 7 );
	    Assert.IsTrue ( a == new LinearIntegerRange ( 2, 8) );
	    // 5 already lies in [2, 8), so nothing changes.
	    a.Encompass ( 5 );
	    Assert.IsTrue ( a == new LinearIntegerRange ( 2, 8) );
	    a.Encompass ( 0 );
	    Assert.IsTrue ( a == new LinearIntegerRange ( 0, 8) );
    }

	[Test]
	public void Length () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    Assert.AreEqual ( 0, a.length );

	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    Assert.AreEqual ( 1, b.length );

	    LinearIntegerRange f = new LinearIntegerRange ( 1, 4 );
	    Assert.AreEqual ( 3, f.length );
    }

	[Test]
	public void Intersection () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    LinearIntegerRange f = new LinearIntegerRange ( 1, 4 );
	    LinearIntegerRange g = new LinearIntegerRange ( 2, 3 );
	    LinearIntegerRange h = new LinearIntegerRange ( 0, 3 );
	    LinearIntegerRange i = new LinearIntegerRange ( 2, 7 );

	    // When either side is empty, the empty operand itself is returned.
	    Assert.AreEqual ( a.Intersection ( b ), a );
	    Assert.AreEqual ( b.Intersection ( a ), a );

	    Assert.AreEqual ( b.Intersection ( b ), b );

	    // Abutting ranges fail Intersects, so a fresh (0,0) comes back, equal to a because both
	    // are empty.
	    Assert.AreEqual ( b.Intersection ( f ), a );
	    Assert.AreEqual ( f.Intersection ( b ), a );

	    Assert.AreEqual ( f.Intersection ( g ), g );

	    // [0,3) and [2,7) give the larger low 2 and the smaller high 3, that is [2,3).
	    Assert.AreEqual ( h.Intersection ( i ), g );
	    Assert.AreEqual ( i.Intersection ( h ), g );
    }

	[Test]
	public void Union () {
	    LinearIntegerRange a = new LinearIntegerRange ( 0, 0 );
	    LinearIntegerRange b = new LinearIntegerRange ( 0, 1 );
	    LinearIntegerRange f = new LinearIntegerRange ( 1, 4 );
	    LinearIntegerRange g = new LinearIntegerRange ( 2, 3 );
	    LinearIntegerRange h = new LinearIntegerRange ( 0, 3 );
	    LinearIntegerRange i = new LinearIntegerRange ( 2, 7 );

	    // An empty operand is ignored and the other range is returned.
	    Assert.AreEqual ( a.Union ( b ), b );
	    Assert.AreEqual ( b.Union ( a ), b );

	    Assert.AreEqual ( b.Union ( b ), b );

	    // Union spans the smaller low 0 to the larger high 4, even for ranges that only abut.
	    Assert.AreEqual ( b.Union ( f ), new LinearIntegerRange ( 0, 4 ) );
	    Assert.AreEqual ( f.Union ( b ), new LinearIntegerRange ( 0, 4 ) );

	    Assert.AreEqual ( f.Union ( g ), f );
	    Assert.AreEqual ( g.Union ( f ), f );

	    Assert.AreEqual ( h.Union ( i ), new LinearIntegerRange ( 0, 7 ) );
	    Assert.AreEqual ( i.Union ( h ), new LinearIntegerRange ( 0, 7 ) );
    }
}
}
