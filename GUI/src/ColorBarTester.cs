/*
 * Checks that a painted ColorBar shows its discrete band along the top and a marker for each stop
 * in a strip below, each marker at its stop's position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NUnit.Framework;

namespace GUI
{
	[TestFixture]
	public class ColorBarTester
	{
		/// <summary>
		/// Calls the protected OnPaint onto an off-screen bitmap so single pixels can be read back.
		/// </summary>
		class Drawn : ColorBar
		{
			public Bitmap Painted()
			{
				Bitmap b = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(b))
				{
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				}
				return b;
			}
		}

		[Test]
		public void StopsAreMarkedUnderTheBand()
		{
			Drawn bar = new Drawn();
			bar.Size = new Size(100, 20);
			ColorBlend blend = new ColorBlend(2);
			blend.Positions = new float[] { 0, 1 };
			blend.Colors = new Color[] { Color.Red, Color.Blue };
			bar.Blend = blend;
			bar.Discrete = true;
			Bitmap b = bar.Painted();
			// The middle of a two-stop discrete band takes the upper stop's colour.
			Assert.AreEqual(Color.Blue.ToArgb(), b.GetPixel(50, 5).ToArgb());
			// Stop 0's marker at the left edge, stop 1's at the right, nothing between.
			Assert.AreEqual(Color.Red.ToArgb(), b.GetPixel(2, 18).ToArgb());
			Assert.AreEqual(Color.Blue.ToArgb(), b.GetPixel(97, 18).ToArgb());
			// Pixels left unpainted keep alpha 0: between the two markers, and at height 11
			// between band and markers.
			Assert.AreEqual(0, b.GetPixel(50, 18).A);
			Assert.AreEqual(0, b.GetPixel(2, 11).A);
		}
	}
}
