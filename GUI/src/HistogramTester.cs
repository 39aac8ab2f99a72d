using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace GUI
{
	[TestFixture]
	public class HistogramTester
	{
		/// <summary>
		/// Reads the bars as the histogram draws them: each bar's height in pixels.
		/// </summary>
		class Drawn : Histogram
		{
			public int[] Bars()
			{
				Bitmap b = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(b))
				{
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				}
				int[] bars = new int[BinCount];
				for (int i = 0; i < bars.Length; i++)
				{
					for (int y = 0; y < Height; y++)
					{
						if (b.GetPixel(i * (Width / BinCount), y).A > 0)
							bars[i]++;
					}
				}
				return bars;
			}
		}

		Drawn histogram;

		[SetUp]
		public void Setup()
		{
			// 100 pixels high: with four values, each value counted adds 25 to its bar.
			histogram = new Drawn();
			histogram.Size = new Size(90, 100);
		}

		[Test]
		public void Bins()
		{
			// Slices of 3 from 1 to 10: 1, 2 and 1 in the first, the highest, 10, in the last.
			histogram.Values = new double[] { 1, 2, 1, 10 };
			histogram.BinCount = 3;
			Assert.AreEqual(new int[] { 75, 0, 25 }, histogram.Bars());
		}

		[Test]
		public void EqualValuesOrNoValues()
		{
			histogram.Values = new double[] { 5, 5, 5, 5 };
			histogram.BinCount = 3;
			Assert.AreEqual(new int[] { 100, 0, 0 }, histogram.Bars());
			histogram.Values = null;
			Assert.AreEqual(0, histogram.BinCount);
		}
	}
}
