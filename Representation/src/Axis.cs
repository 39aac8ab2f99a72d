/*
 * Converts between a column's data values and pixel positions on a vertical pixel range, with
 * Pixel and Value as inverse mappings. Low, High and orientation are read from the shared Column
 * on each call, so a flip made through the Column takes effect at once.
 */
using System;
using Logic;

namespace Representation
{
	public class Axis
	{
        // An Axis is basically a Column, with a horizontal position.

        private Column column;
        private LinearIntegerRange range;
        private int horizontalPosition;

        public Column Column { get { return column; } set { column = value; } }

        private bool rightsideUp
        {
            get { return column.RightsideUp; }
            set { column.RightsideUp = value; }
        }

        public double Low { get { return column.Low; } }

        public double High { get { return column.High; } }

        public int H { get { return horizontalPosition; } set { horizontalPosition = value; } }

        public LinearIntegerRange Range { get { return range; } set { range = value; } }

        public int Index { get { return column.Index; } }

		public bool RightsideUp { get { return column.RightsideUp; } }

		public Axis(Column column, int lowPixel, int highPixel, int horizontalPosition)
		{
			this.column = column;
			this.range = new LinearIntegerRange(lowPixel, highPixel);
			this.horizontalPosition = horizontalPosition;
		}

		public string Name { get { return column.Name; } }

		// Distance of val from the low-pixel end of axis
		private double Portion(double val)
		{
			return rightsideUp ? High - val : val - Low;
		}

		public int Pixel(double val)
		{
			// With fred's 0..1 over pixels 0..100, right side up, Pixel(0.2) is 0 + 0.8 * 100 / 1
			// = 80, rounded to the nearest whole pixel.
			return range.Low + Convert.ToInt32(Portion(val) * range.length / (High - Low));
		}

		// Inverse of Portion
		private double Portion(int pixel)
		{
		    // Right side up, the count runs down from range.High, so pixel 20 gives 80 and
		    // Value(20) is 0.8.
		    return rightsideUp ? range.High - pixel : pixel - range.Low;
		}

		public double Value(int pixel)
		{
			return Low + Portion(pixel) * (High - Low) / range.length;
		}
	}
}
