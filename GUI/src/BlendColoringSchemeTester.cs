/*
 * Tests that BlendColoringScheme turns a trace's value into a colour from its blend stops.
 * Continuous mode interpolates between stops and clamps values outside 0 to 100. Discrete mode
 * gives bands, and a missing or one-stop blend gives a fixed colour. Each check wraps one value in
 * a one-row trace and reads the colour at alpha 40.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NUnit.Framework;
using Logic;
using Representation;

namespace GUI
{
	[TestFixture]
	public class BlendColoringSchemeTester
	{
		/// <summary>
		/// Black at 0, (200, 100, 0) at 0.5 and (0, 0, 200) at 1, over the values 0 to 100.
		/// </summary>
		static BlendColoringScheme Scheme(bool discrete)
		{
			ColorBlend blend = new ColorBlend(3);
			blend.Positions = new float[] { 0, 0.5f, 1 };
			blend.Colors = new Color[] { Color.FromArgb(0, 0, 0), Color.FromArgb(200, 100, 0), Color.FromArgb(0, 0, 200) };
			return new BlendColoringScheme(blend, 0, 0, 100, discrete, null);
		}

		static Color ColorOf(BlendColoringScheme scheme, int value)
		{
			// The row is a label and the value split by a tab, and the 40 shows up as the alpha of
			// every expected colour.
			return scheme.ColorOf(new Trace(new Row("t\t" + value)), 40).Color;
		}

		[Test]
		public void Continuous()
		{
			BlendColoringScheme scheme = Scheme(false);
			// 25 is position 0.25, halfway from black to (200, 100, 0), so each channel halves to
			// (100, 50, 0); 75 is halfway from (200, 100, 0) to (0, 0, 200), giving (100, 50,
			// 100).
			Assert.AreEqual(Color.FromArgb(40, 100, 50, 0), ColorOf(scheme, 25));
			Assert.AreEqual(Color.FromArgb(40, 100, 50, 100), ColorOf(scheme, 75));
			// Values below 0 and above 100 take the end stops' colours.
			Assert.AreEqual(Color.FromArgb(40, 0, 0, 0), ColorOf(scheme, -10));
			Assert.AreEqual(Color.FromArgb(40, 0, 0, 200), ColorOf(scheme, 150));
		}

		[Test]
		public void Discrete()
		{
			// Each band takes the colour of the stop at its upper end.
			BlendColoringScheme scheme = Scheme(true);
			// 0 and 25 lie in the first band, so they take the middle stop; 75 and 150 take the
			// last.
			Assert.AreEqual(Color.FromArgb(40, 200, 100, 0), ColorOf(scheme, 0));
			Assert.AreEqual(Color.FromArgb(40, 200, 100, 0), ColorOf(scheme, 25));
			Assert.AreEqual(Color.FromArgb(40, 0, 0, 200), ColorOf(scheme, 75));
			Assert.AreEqual(Color.FromArgb(40, 0, 0, 200), ColorOf(scheme, 150));
		}

		[Test]
		public void NoStopsOrOne()
		{
			// With no blend every value is black, and with a single stop every value takes that
			// stop's colour.
			Assert.AreEqual(Color.FromArgb(40, 0, 0, 0), ColorOf(new BlendColoringScheme(null, 0, 0, 100, false, null), 25));
			ColorBlend one = new ColorBlend(1);
			one.Positions[0] = 0;
			one.Colors[0] = Color.Red;
			Assert.AreEqual(Color.FromArgb(40, Color.Red), ColorOf(new BlendColoringScheme(one, 0, 0, 100, false, null), 75));
		}
	}
}
