/*
 * Parses one trimmed, tab-separated line into a name taken from the first field and doubles parsed
 * from the remaining fields, read by zero-based index.
 */
using System;

namespace Logic {
    public class Row : Named {
	double[] values;
	public Row ( string line ) : base ( FirstItem ( line ) ) {
	    string[] items = Items ( line );
	    // A line holding only a name yields no values.
	    values = new double[items.Length - 1];

	    for ( int i = 0; i < values.Length; i++ ) {
	        values[i] = Double.Parse ( items[i + 1] );
	    }
	}
	public int Count {
	    get {
	        return values.Length;
	    }
	}
	public double Value ( int i ) {
	    return values[i];
	}
	static string FirstItem ( string line ) {
	    return Items ( line )[0];
	}
	static string[] Items ( string line ) {
	    return line.Trim ().Split ( new char[1]{ '\t' } );
	}
    }
}
