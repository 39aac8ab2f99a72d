using System;
using System.Drawing;
using Logic;

namespace Representation
{
    public class Document
    {
        // A Document represents the whole data set in the form of Traces and Axes.

        private String name = "";
        private Table table;
        private Trace[] traces;
        private Axis[] axes;
        private int gap = 0;

        public Trace[] Traces { get { return traces; } }
        public Axis[] Axes { get { return axes; } }
        public string Name { get { return name; } }

        public int RecordCount { get { return traces.Length; } }

        public double TraceValue(Trace trace, int i)
        {
            return trace.ValueAtIndex(axes[i].Index);
        }

        // Make a Document from one file
        public Document(String path) : this(new Table(path))
        {
        	// Only the part after the last backslash becomes the name; a path with no backslash
        	// keeps the whole string.
        	String[] a = path.Split('\\');
        	name = a[a.Length-1];
        }

        // Make a Document from a Table
        public Document(Table table)
        {
            this.table = table;
            // Traces and axes start with zero pixel ranges; FitTo must run before Pixel or Value,
            // whose division uses range.length.
            MakeTraces();
            MakeAxes();
        }

        // Extract Traces from rows
        private void MakeTraces()
        {
            Row[] r = this.table.Rows;
            traces = new Trace[r.Length];
            for (int i = 0; i < traces.Length; i++)
            {
                traces[i] = new Trace(r[i]);
            }
        }

        // Extract Axes from columns
        private void MakeAxes()
        {
        	Column[] cols = table.Columns;
        	axes = new Axis[cols.Length];
        	for (int i = 0; i < axes.Length; i++)
        	{
        		axes[i] = new Axis(cols[i], 0, 0, 0);
        	}
        }

        // Initialize the screen coordinates of each Axis.
        public int AxisGap(Rectangle bounds)
        {
        	// Integer division: width 100 over 4 axes gives gap 25. No axes divides by zero.
        	return bounds.Width / axes.Length;
        }

        public void FitTo(Rectangle bounds)
        {
        	gap = AxisGap(bounds);
        	// Axes sit at the middle of each slot from bounds.Left: with Left 0 and gap 25 they are
        	// at 12, 37, 62, 87.
        	int h = bounds.Left + gap/2;
        	foreach (Axis a in axes)
        	{
        		a.H = h;
        		a.Range = new LinearIntegerRange(bounds.Top, bounds.Bottom);
        		h += gap;
        	}
        }

        // Move an axis left or right from one place to another.
        // A new position of -1 means to move it to the end

        public void MoveAxis(int oldPosition, int newPosition)
        {
        	if (oldPosition == newPosition) return;
        	
        	if (newPosition == -1)
        		newPosition = axes.Length;

        	if (newPosition > oldPosition) 
        		newPosition--;

        	// Only Columns move between Axis objects; each Axis keeps its H and Range, so the
        	// moved column takes its new slot's screen position.
        	Column temp = axes[oldPosition].Column;
        	if (oldPosition < newPosition)
        	{
        		for (int i = oldPosition; i < newPosition; i++)
        		{
        			axes[i].Column = axes[i+1].Column;
        		}
        	}
        	else
        	{
        		for (int i = oldPosition; i > newPosition; i--)
        		{
        			axes[i].Column = axes[i-1].Column;
        		}
        	}
        	axes[newPosition].Column = temp;
        }

        public int AxisBefore(int h)
        {
        	// Strict less-than: a point exactly on an axis counts as after it, not before.
        	for (int i = axes.Length-1; i >= 0; i--)
        	{
        		if (axes[i].H < h) 
        			return i;
        	}
			return -1; 
        }

        public int AxisAfter(int h)
        {
        	for (int i = 0; i < axes.Length; i++)
        	{
        		if (axes[i].H >= h) 
        			return i;
        	}
        	return -1;
        }

        // Find the traces inside a rectangle

        public int[] TracesIn(Rectangle rect)
        {
            Selection sel = new Selection();
        	int i1 = AxisAfter(rect.Left);
        	// A rectangle right of the last axis crosses none.
        	if (i1 < 0) return sel.Items;
        	int axisLimit = AxisBefore(rect.Right);
        	for (int ia = i1; ia <= axisLimit; ia++)
        	{
                // The rectangle's top and bottom are swapped for inverted axes so that low is
                // always the larger value read from the screen.
                int v1 = axes[ia].RightsideUp ? rect.Top : rect.Bottom;
                int v2 = axes[ia].RightsideUp ? rect.Bottom : rect.Top;
        		double low = axes[ia].Value(v1);
        		double high = axes[ia].Value(v2);
        		for (int i = 0; i < traces.Length; i++)
        		{
        			double val = TraceValue(traces[i], ia);
        			// A trace is added once per axis it passes inside the rectangle; Selection
        			// with Extend mode receives repeats.
        			if (val >= high && val <= low)
                        sel.Select(i, Selection.Mode.Extend);
        		}
                
        	}
            return sel.Items;
        }


        // Find the trace being pointed at

        public int TraceAt(Point p)
        {
        	int axisBefore = AxisBefore(p.X);
        	int axisAfter  = AxisAfter(p.X);
        	// Points left of the first axis or right of the last have no segment to test.
        	if (axisBefore < 0 || axisAfter < 0) return -1;
        	for (int i = 0; i < traces.Length; i++)
        	{
        		Trace trace = traces[i];
        		Point v1 = Vertex(trace, axisBefore);
        		Point v2 = Vertex(trace, axisAfter);
        		// Tolerance is 2 pixels, or one fiftieth of the segment's vertical span when
        		// steeper; the first matching trace in record order wins.
        		if (Math.Abs(p.Y - InterpolatedH(p, v2, v1)) < Math.Max(2, Math.Abs((v2.Y-v1.Y)/50) ))
        			return i;
        	}

        	return -1;

        }

        public int InterpolatedH(Point p, Point a, Point b)
        {
        	// Linear interpolation between b and a at p.X: a=(20,0), b=(30,100), p.X=25 gives 50.
        	// Equal X divides by zero.
        	return Convert.ToInt32(b.Y + Convert.ToDouble(a.Y - b.Y) * (p.X-b.X) / (a.X - b.X));
        }

        public Point Vertex(Trace trace, int i)
        {
        	Axis axis = axes[i];
        	int h = axis.H;
        	int v = axis.Pixel(TraceValue(trace, i));
        	return new Point(h, v);
        }

        public int PointedAtAxis(Point p)
        {
        	// Searching from the right means the rightmost axis within 2 pixels wins when axes are
        	// that close.
        	for (int i = axes.Length-1; i >= 0; i--)
        	{
        		if (Math.Abs(axes[i].H - p.X) <=2 )
        			return i;
        	}
        	
        	return -1;
        }

		public int AxisAt(int h)
		{
			// Integer slot index from the gap set in FitTo; gap is zero until then. The few pixels
			// past the last whole slot belong to the last axis.
			return Math.Min(h / gap, axes.Length - 1);
		}

        public double[] TraceValues(int axis)
        {
            double[] vals = new double[traces.Length];
            for (int i = 0; i < traces.Length; i++)
            {
                vals[i] = TraceValue(traces[i], axis);
            }
            return vals;
        }
    }
}
