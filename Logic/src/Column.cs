/*
 * A named column holding its position, a low-to-high value range and an orientation flag;
 * Encompass widens that range, and the copy constructor duplicates every field.
 */
using System;

namespace Logic {
    public class Column : Named {
        int index;
    public int Index {
            get {
                return index;
            }
	}
	double low, high;
	bool rightsideUp;
	public Column ( int index, string name, double low, double high, bool rightsideUp ) : base ( name ) {
	    this.index = index;
	    this.low = low;
	    this.high = high;
	    this.rightsideUp = rightsideUp;
	}
	public Column ( Column that ) : base ( that.Name ) {
	    index = that.index;
	    low = that.low;
	    high = that.high;
	    rightsideUp = that.rightsideUp;
	}
	public double Low {
	    set {low = value;}
	    get {return low;}
	}
	public double High {
	    set {high = value;}
	    get {
		return high;
	    }
	}
	public bool RightsideUp {
	    set {
		rightsideUp =  value;
	    }
	    get {
		return rightsideUp;
	    }
	}
	/// <summary>
	/// Widens only: with low 0 and high 1, Encompass(3) sets high to 3, while Encompass(0.5)
	/// changes nothing.
	/// </summary>
	public void Encompass ( double val ) {
	    if ( val < low ) low = val;
	    if ( val > high ) high = val;
	}
    }
}
