using System;
using Logic;

namespace Representation
{
	public class Trace
	{
		private Row row;
		
		public String Name { get { return row.Name; } }
		
		public Trace(Row row)
		{
			this.row = row;
		}
		
		public int Count { get { return row.Count; } }
		
		public double ValueAtIndex(int i)
		{
			// Index is the column's own index in the row, not an axis position.
			return row.Value(i);	
		}
		
		// Traces "know" how to retrieve their own values from documents,
		// taking into account the current permutation of their axes.
		
		public double Value(Document doc, int i)
		{
			return doc.TraceValue(this, i);
		}
	}
}
