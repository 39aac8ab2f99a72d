/*
 * Loads a tab-separated file whose first line names the columns and whose other lines each become
 * a Row, then sets each column's low and high from its values across all rows; the second
 * constructor keeps given arrays by reference.
 */
using System;
using System.IO;

namespace Logic {

    public class Table {
	Row[] rows = null;
	public Row[] Rows {
	    get {
	        return rows;
	    }
	}
	Column[] columns = null;
	public Column[] Columns {
	    get {
	        return columns;
	    }
	}
	public Table ( string path ) {
	    Read ( path );
	}
	public Table ( Row[] rows, Column[] columns ) {
	    this.rows = rows;
	    this.columns = columns;
	}
	int CountLines ( TextReader reader ) {
	    int count = 0;

	    while ( reader.Peek () > -1 ) {
	        reader.ReadLine ();
	        count++;
	    }
	    return count;
	}

	void Read ( TextReader reader, int count ) {
	    string line = reader.ReadLine ();
	    rows = new Row [count];
	    for ( int i = 0; i < count; i++ ) {
		rows[i] = new Row ( reader.ReadLine () );
	    }
	    // Runs after the rows exist, since column ranges scan them, and needs at least one row to
	    // seed each range.
	    MakeColumns ( line );
	}
	void Read ( string path ) {
	    int count;
	    // The file is opened twice: once to count lines, minus one for the header, and once to
	    // parse; a header plus three lines gives three rows.
	    using ( StreamReader reader = new StreamReader ( path ) ) count = CountLines ( reader ) - 1;
	    using ( StreamReader reader = new StreamReader ( path ) ) Read ( reader, count );
	}
	void MakeColumns ( string line ) {
	    string [] names = line.Trim ().Split ( new char[1]{ '\t' } );
	    columns = new Column[names.Length];
	    for ( int j = 0; j < columns.Length; j++ ) {		// for each column j
		double low = rows[0].Value ( j ), high = low;// initial range
		foreach ( Row row in rows ) {	// 	scan its rows
		    low = Math.Min ( low, row.Value ( j ) );
		    high = Math.Max ( high, row.Value ( j ) );
		}
		columns[j] = new Column ( j, names[j], low, high, true );
	    }
	}
    }
}
