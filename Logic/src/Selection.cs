/*
 * Tracks a set of distinct non-negative integers and updates it from one index or an array under
 * one of four modes: Normal replaces the set, Extend adds, Refine keeps only given items already
 * selected, and Toggle flips each item. FromModifiers turns shift and control flags into a mode.
 * All public Select calls funnel into the private single-item Select, Remove and Toggle. The
 * nested fixture calls those private helpers directly, which a nested class may do.
 */
using System;
using System.Collections;
using NUnit.Framework;

namespace Logic {

    public class Selection {
	public enum Mode { Normal, Extend, Refine, Toggle };
	ArrayList selected = new ArrayList ();

	/// <summary>
	/// Neither key gives Normal, both give Refine, shift alone gives Toggle, and control alone
	/// gives Extend.
	/// </summary>
	public static Mode FromModifiers ( bool shift, bool control ) {
	    if ( ! shift && ! control ) return Mode.Normal;
	    if ( shift && control ) return Mode.Refine;
	    if ( shift && ! control ) return Mode.Toggle;
	    return Mode.Extend;
	}
	public int Count {
	    get {
	        return selected.Count;
	    }
	}
	public void Clear () {
	    selected.Clear ();
	}
	public bool Includes ( int i ) {
	    // ArrayList.Contains compares the boxed ints with Equals, so matching is by value.
	    return selected.Contains ( i );
	}
	public void Select ( int [] a, Mode mode ) {
	    switch ( mode ) {
	        case Mode.Normal:
	            Clear ();
	            Select ( a );
	            break;
	        case Mode.Extend:
	            Select ( a );
	            break;
	        case Mode.Refine:
	            // Example: with {1, 2, 4} selected, Refine over {2, 3, 4} gathers {2, 4} and then
	            // replaces the set with them.
	            ArrayList ok = new ArrayList ();
	            foreach ( int i in a ) {
	                if ( Includes ( i ) ) ok.Add ( i );
	            }
	            Select ( ((int[]) ok.ToArray ( typeof ( int ) ) ), Mode.Normal );
	            break;
	        case Mode.Toggle:
	            Toggle ( a );
	            break;
	    }
	}
	public void Select ( int i, Mode mode ) {
	    switch ( mode ) {
	        case Mode.Normal:
	            Clear ();
	            Select ( i );
	            break;
	        case Mode.Extend:
	            Select ( i );
	            break;
	        case Mode.Refine:
	            // A single-item Refine leaves just that item if it was selected, and otherwise
	            // empties the set.
	            if ( Includes ( i ) ) {
	                Select ( i, Mode.Normal );
	            } else {
	                Clear ();
	            }
	            break;
	        case Mode.Toggle:
	            Toggle ( i );
	            break;
	    }
	}
	bool Valid ( int i ) {
	    return i >= 0;
	}
	void Select ( int i ) {
	    if ( ! Valid ( i ) ) return;
	    // Skipping duplicates and negatives keeps Count equal to the number of distinct valid
	    // items.
	    if ( Includes ( i ) ) return;
	    selected.Add ( i );
	}
	void Remove ( int i ) {
	    selected.Remove ( i );
	}
	void Toggle ( int i ) {
	    if ( Includes ( i ) ) {
		Remove ( i );
	    } else {
		Select ( i );
	    }
	}
	void Select ( int[] a ) {
	    foreach ( int i in a ) {
	        Select ( i );
	    }
	}
	void Remove ( int[] a ) {
	    foreach ( int i in a ) {
	        Remove ( i );
	    }
	}
	void Toggle ( int[] a ) {
	    foreach ( int i in a ) {
	        Toggle ( i );
	    }
	}
	public int[] Items {
	    get {
	        // Returns a new array in insertion order; changing it does not alter the selection.
	        return (int[]) selected.ToArray ( typeof ( int ) );
	    }
	}
	[TestFixture]
	public class Tester {
	Selection s;

	[SetUp]
	public void Setup () {
	    s = new Selection ();
	}
	[Test]
	public void TestingTesting () {
	    Assert.AreEqual ( 0, 0 );
    }
	[Test]
	public void Empty () {
	    Assert.AreEqual ( 0, s.Count );
    }
	[Test]
	public void One () {
	    s.Select ( 1 );
	    Assert.AreEqual ( 1, s.Count );
    }
	[Test]
	public void Two () {
	    s.Select ( 1 );
	    s.Select ( 3 );
	    Assert.AreEqual ( 2, s.Count );
    }
	[Test]
	public void OneMore () {
	    s.Select ( 1 );
	    s.Select ( 1 );
	    Assert.AreEqual ( 1, s.Count );
    }
	[Test]
	public void Clear () {
	    s.Select ( 1 );
	    s.Clear ();
	    Assert.AreEqual ( 0, s.Count );
    }
	[Test]
	public void Remove () {
	    s.Select ( 1 );
	    s.Remove ( 1 );
	    Assert.AreEqual ( 0, s.Count );
    }
	[Test]
	public void Toggle () {
	    s.Toggle ( 1 );
	    Assert.AreEqual ( 1, s.Count );
	    s.Toggle ( 1 );
	    Assert.AreEqual ( 0, s.Count );
    }
	[Test]
	public void Includes () {
	    s.Select ( 45 );
	    Assert.IsTrue ( s.Includes ( 45 ) );
    }
	int[] few = new int[4] { 1, 3, 5, 7 };
	[Test]
	public void SelectA () {
	    s.Select ( few );
	    Assert.AreEqual ( 4, s.Count );
    }
	[Test]
	public void RemoveA () {
	    s.Select ( 1 );
	    s.Select ( 2 );
	    s.Remove ( few );
	    Assert.AreEqual ( 1, s.Count );
    }
	[Test]
	public void ToggleA () {
	    s.Select ( 1 );
	    s.Select ( 2 );
	    s.Select ( 4 );
	    s.Toggle ( few );
	    // 1 is removed while 3, 5 and 7 are added, leaving 2, 4, 3, 5 and 7.
	    Assert.AreEqual ( 5, s.Count );
    }
    }
    }
}
