/*
 * A control that counts Values into BinCount equal-width bins and draws each bin as a teal bar
 * scaled by its share of all values. The count is stored only as the length of the bins array, so
 * Values must be set before BinCount. Setting BinCount while Values is null stores nothing, and a
 * later Values assignment then bins with 0.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GUI
{
	public partial class Histogram : System.Windows.Forms.Control
	{
		public int BinCount
		{ 
			get
			{if (bins == null)
			 {
				 return 0;
			 }
			 else
			 {
				 return bins.Length;
			 }
			}
			set
			{ 
				MakeBins(value);
			}
		}
		public double[] Values
		{
			get
			{ 
				return values;
			}
			set
			{
				values = value;
				MakeBins(BinCount);
			}
		}

		public double Low()
		{
			// Values must be non-empty, because element 0 seeds the search.
			double val = values[0];
			foreach(double v in values)
			{
				if (v < val)
					val = v;
			}
			return val;
		}

		public double High()
		{
			double val = values[0];
			foreach(double v in values)
			{
				if (v > val)
					val = v;
			}
			return val;
		}

		/// <summary>
		/// Counts each value in one of count equal slices from Low() to High(); the highest value
		/// goes in the last slice, and values that are all equal go in the first.
		/// </summary>
		private void MakeBins(int count)
		{
			if (values == null || count == 0)
			{
				bins = null;
				return;
			}
			bins = new int[count];
			double low = Low();
			double width = (High() - low) / count;
			foreach(double v in values)
			{
				// With low 0, high 10 and 4 bins, the width is 2.5, so 6 falls in bin 2 and 10
				// computes bin 4, which is clamped to 3.
				int i = width == 0 ? 0 : (int)((v - low) / width);
				bins[System.Math.Min(i, count - 1)]++;
			}
		}


		private System.ComponentModel.Container components = null;
		private double[] values = null;
		private int[] bins = null;

		public Histogram()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (bins == null)
				return;
			for (int i = 0; i < bins.Length; i++)
			{
				PaintBin(e.Graphics, i);
			}
		}

		private void PaintBin(Graphics g, int i)
		{
			// Multiplying before dividing keeps small counts from truncating to 0; 3 of 12 values
			// in a 100-px control give 25 px.
			int h = this.Height * bins[i] / values.Length;
			int width = Width / BinCount;
			int x = i * width;
			// Each bar is one pixel narrower than its slot to leave a gap, and leftover pixels
			// stay empty at the right.
			width--;
			int y = this.Height - h;
			Rectangle rect = new Rectangle(x, y, width, h);
			g.FillRectangle(Brushes.Teal, rect);
		}

		private void InitializeComponent()
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
}
