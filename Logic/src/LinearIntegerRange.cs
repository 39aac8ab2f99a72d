using System;
using System.Collections;

namespace Logic {

    /// <summary>
    /// Half-open integer range [low, high) that also enumerates its own values.
    /// </summary>
    public class LinearIntegerRange : IEnumerator {
	/// 'low' is inclusive, high is exclusive
	int low, high, current;

	/// <summary>
	/// Last included value; setting it moves high to one past it, e.g. top 4 gives high 5.
	/// </summary>
	int top {
		get {
			return high - 1;
		}
		set {
			high = value + 1;
		}
	}
	public int length {
		get {
			return high - low;
		}
	}
	public int Low {
		get {
			return low;
		}
	}
	public int High {
		get {
			return high;
		}
	}
	public int Top {
		get {
			return top;
		}
	}

	// Constructors

	public LinearIntegerRange ( int lo, int hi ) {
		// Arguments are ordered, so (1, 0) becomes 0:1 rather than an empty range.
		low = Math.Min ( lo, hi );
		high = Math.Max ( lo, hi );
		Reset ();
	}
	public LinearIntegerRange ( LinearIntegerRange that ) {
		low = that.low;
		high = that.high;
		Reset ();
	}

	/// Equality

	public override bool Equals ( object other ) {
		if ( !( other is LinearIntegerRange ) ) return false;

		LinearIntegerRange that = (LinearIntegerRange) other;

		// All empty ranges are equal whatever their bounds, e.g. 0:0 equals 5:5.
		if ( IsEmpty () && that.IsEmpty () ) return true;

		return low == that.low && high == that.high;
	}

	public override string ToString () {
		return low.ToString () + ':' + high.ToString ();
	}

	public static bool operator == (LinearIntegerRange a, LinearIntegerRange b) {
		return Object.Equals ( a, b );
	}

	public static bool operator != (LinearIntegerRange a, LinearIntegerRange b) {
		return !( a == b );
	}

	public override int GetHashCode () {
		// Empty ranges with different bounds can hash differently although Equals calls them
		// equal.
		return low ^ high;
	}


	/// Functions

	/// A range is empty (has zero size) iff its low and high values are the same
	public bool IsEmpty () {
		return low >= high;
	}

	/// Returns true if the range includes the value
	public bool Contains ( int value ) {
		return low <= value && value < high;
	}

	/// Two ranges overlap if they have any elements in common,
	/// bu they do not "abut" (coincide at endpoints).
	public bool Intersects ( LinearIntegerRange that ) {
		if ( IsEmpty () ) return false;
		if ( that.IsEmpty () ) return false;

		// Uses top, not high, so ranges sharing only an endpoint, like 0:1 and 1:4, do not
		// intersect.
		return Contains ( that.low ) || Contains ( that.top )
			|| that.Contains ( low ) || that.Contains ( top )
		;
	}

	/// Returns true if this ends where that begins
	public bool Abuts ( LinearIntegerRange that ) {
		if ( IsEmpty () ) return false;
		if ( that.IsEmpty () ) return false;

		return low == that.high || that.low == high;
	}

	public void Encompass ( int value ) {
		// An empty range takes the value as its single element, e.g. 0:0 then 4 gives 4:5.
		if ( IsEmpty () ) {
			low = value;
			top = value;
			return;
		}

		if ( value < low ) low = value;
		if ( value > top ) top = value;
	}

	/// Returns the intersection of ranges "a" and "b". For this class:
	/// First, an empty range has no intersection with any range.
	/// Two ranges that "abut" have no intersection.
	/// In all other cases, two ranges
	/// have an intersection that is the unique maximal range that they both contain.
	/// If there is no intersection, the function returns an empty range.
	public LinearIntegerRange Intersection ( LinearIntegerRange that ) {
		// Returns the empty operand itself rather than a new instance.
		if ( IsEmpty () ) return this;
		if ( that.IsEmpty () ) return that;

		// Non-overlapping ranges give 0:0, which equals any other empty range.
		if ( ! Intersects ( that ) ) return new LinearIntegerRange ( 0, 0 );

		// Example: 0:3 and 2:7 give 2:3.
		return new LinearIntegerRange ( Math.Max ( low, that.low ), Math.Min ( high, that.high ) );
	}

	/// Returns the range containing this and that
	/// (which does not need to intersect or abut).
	public LinearIntegerRange Union ( LinearIntegerRange that ) {
		if ( IsEmpty () ) return that;
		if ( that.IsEmpty () ) return this;

		// Gaps are filled: 0:1 and 5:6 give 0:6.
		return new LinearIntegerRange ( Math.Min ( low, that.low ), Math.Max ( high, that.high ) );
	}

	/// Enumeration

	public void Reset () {
		// Starts one below low so the first MoveNext lands on low; a new range starts there too.
		current = low -1;
	}
	public object Current {
		get {
			return current;
		}
	}
	public int CurrentInt {
		get {
			return current;
		}
	}
	public bool MoveNext () {
		current++;
		return current < high;
	}
    }
}
