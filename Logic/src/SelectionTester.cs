/*
 * Tests how two flags pick a selection mode and how each mode combines a batch of items with the
 * current selection, keeping items in the order they were added.
 */
using NUnit.Framework;

namespace Logic {
    [TestFixture]
	public class SelectionTester {
	[Test]
	public void FromModifiers () {
	    Assert.AreEqual ( Selection.Mode.Normal, Selection.FromModifiers ( false, false ) );
	    Assert.AreEqual ( Selection.Mode.Toggle, Selection.FromModifiers ( true, false ) );
	    Assert.AreEqual ( Selection.Mode.Extend, Selection.FromModifiers ( false, true ) );
	    Assert.AreEqual ( Selection.Mode.Refine, Selection.FromModifiers ( true, true ) );
    }

	[Test]
	public void SelectManyInEachMode () {
	    Selection s = new Selection ();
	    // The -1 is left out.
	    s.Select ( new int[] { 1, 2, -1 }, Selection.Mode.Normal );
	    Assert.AreEqual ( new int[] { 1, 2 }, s.Items );
	    // Extend appends 3 at the end and does not add 1 a second time.
	    s.Select ( new int[] { 3, 1 }, Selection.Mode.Extend );
	    Assert.AreEqual ( new int[] { 1, 2, 3 }, s.Items );
	    // Refine keeps those asked for that were already selected.
	    s.Select ( new int[] { 4, 3, 2 }, Selection.Mode.Refine );
	    Assert.AreEqual ( new int[] { 3, 2 }, s.Items );
	    // Toggle drops 3, which was selected, and appends 5.
	    s.Select ( new int[] { 3, 5 }, Selection.Mode.Toggle );
	    Assert.AreEqual ( new int[] { 2, 5 }, s.Items );
	    // Normal replaces the whole selection.
	    s.Select ( new int[] { 0 }, Selection.Mode.Normal );
	    Assert.AreEqual ( new int[] { 0 }, s.Items );
    }

	[Test]
	public void RefineOneNotSelectedClears () {
	    Selection s = new Selection ();
	    s.Select ( 1, Selection.Mode.Normal );
	    // Refining with one item that is not selected leaves the selection empty.
	    s.Select ( 2, Selection.Mode.Refine );
	    Assert.AreEqual ( 0, s.Count );
    }
}
}
