/*
 * Maps each trace to a pen. BlendColoringScheme reads the trace's value on one axis and scales it
 * into 0–1 using Min and Max. It then looks that value up in a ColorBlend, either as steps in
 * discrete mode or by linear RGB interpolation between the neighbouring stops. The opacity
 * argument becomes the pen colour's alpha, and each lookup returns a newly created Pen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Representation;

namespace GUI
{
	public abstract class ColoringScheme
	{
		public abstract Pen ColorOf(Trace trace, int opacity);
	}

	public class BlendColoringScheme : ColoringScheme
	{

		ColorBlend blend;
		int axis;
		double min;
		double max;
		bool discrete;
		Document document;
		public ColorBlend Blend 
		{
			get 
			{
				return blend;
			}
			set 
			{
				blend = value;
			}
		}
		public bool Discrete 
		{
			get 
			{
				return discrete;
			}
			set 
			{
				discrete = value;
			}
		}
		public double Min
		{
			get
			{ 
				return min;
			}
			set
			{ 
				min = value;
			}
		}
		public double Max
		{
			get
			{ 
				return max;
			}
			set
			{ 
				max = value;
			}
		}
		public int Axis
		{
			get
			{ 
				return axis;
			}
			set
			{ 
				axis = value;
			}
		}
		public BlendColoringScheme(ColorBlend blend, int axis, double min, double max, bool discrete, Document document)
		{
			this.blend = blend;
			this.axis = axis;
			this.min = min;
			this.max = max;
			this.discrete = discrete;
			this.document = document;
		}

		public BlendColoringScheme(BlendColoringScheme that)
		{
			// Copies the stops into a new ColorBlend, so later edits to this copy's arrays leave
			// the source unchanged; the document reference is shared.
			blend = new ColorBlend(that.blend.Positions.Length);
			for (int i = 0; i < that.blend.Positions.Length; i++) 
			{
				blend.Positions[i] = that.blend.Positions[i];
				blend.Colors[i] = that.blend.Colors[i];
			}
			axis = that.axis;
			min = that.min;
			max = that.max;
			discrete = that.discrete;
			document = that.document;
		}

		/// <summary>
		/// Returns a pen appropriate to draw this trace 
		/// </summary>
		public override Pen ColorOf(Trace trace, int opacity)
		{
			// NoColors is tested first because it guards a null blend before OneColor reads
			// Positions.
			if (NoColors) return BlackPen(opacity);
			if (OneColor) return ColorPen(opacity, 0);
			if (discrete) 
			{
				return DiscreteColorOf(trace, opacity);
			}
			return ContinuousColorOf(trace, opacity);
		}

		/// <summary>
		/// Two stops with the same colour make every value map to that colour.
		/// </summary>
		public static BlendColoringScheme Simple(Color color, Document doc)
		{
			ColorBlend blend = new ColorBlend(2);
			blend.Positions[0] = 0;	
			blend.Colors[0] = color;
			blend.Positions[1] = 1;	
			blend.Colors[1] = color;
			return new BlendColoringScheme(blend, 0, 0, 1, false, doc);
		}

		private float[] Positions
		{
			get 
			{
				return blend.Positions;
			}
		}

		private Color[] Colors 
		{
			get 
			{
				return blend.Colors;
			}
		}

		private bool NoColors
		{
			get 
			{
				return ((blend == null) || (Positions.Length == 0));
			}
		}

		private bool OneColor
		{
			get 
			{
				return (Positions.Length == 1);
			}
		}

		private Pen ColorPen(int opacity, Color color)
		{
			// Opacity must be in 0–255 for Color.FromArgb.
			return new Pen(Color.FromArgb(opacity, color));
		}

		private Pen ColorPen(int opacity, int index)
		{
			return ColorPen(opacity, Colors[index]);
		}

		private Pen BlackPen(int opacity)
		{
			return ColorPen(opacity, Color.Black);
		}

		private double Value(Trace trace)
		{
			return trace.ValueAtIndex(axis);
		}

		private float Normalized(double val)
		{
			// With min 10 and max 30, the value 25 gives 0.75. Values outside the range fall below
			// 0 or above 1, and max equal to min gives a non-finite result rather than an
			// exception.
			return Convert.ToSingle((val - min) / (max - min));
		}

		private Pen DiscreteColorOf(Trace trace, int opacity)
		{
			float normalized = Normalized(Value(trace));
			// Returns the colour of the first stop whose position exceeds the value. With
			// positions {0, 0.5, 1}, the value 0.3 gets colour 1, and any value at or past the
			// last position gets the last colour.
			for (int i = 0; i < Positions.Length; i++) 
			{
				if (normalized < Positions[i]) 
				{
					return ColorPen(opacity, i);
				}
			}
			return ColorPen(opacity, Colors.Length - 1);
		}

		private Pen ContinuousColorOf(Trace trace, int opacity)
		{
			float normalized = Normalized(Value(trace));
			// Values below the first stop take the first colour.
			if (normalized < Positions[0]) 
			{
				return ColorPen(opacity, 0);
			}
			for (int i = 1; i < Positions.Length; i++) 
			{
				if (normalized < Positions[i]) 
				{
					// The loop reaches stop i only if normalized ≥ Positions[i-1], so the fraction
					// lies in [0, 1) and its divisor is positive. With stops 0 and 1 in black and
					// white, 0.25 gives channel value 64.
					return ColorPen(opacity, AverageColor(i - 1, i, Fraction(normalized, i - 1, i)));
				}
			}
			return ColorPen(opacity, Colors.Length - 1);
		}

		private static double Wrapped(double val)
		{
			if (val > 1)
				return val - 1;
			if (val < 0)
				return val + 1;
			return val;
		}

		private Color AverageColor(Color rgb1, Color rgb2, float fraction)
		{
			int red = rgb1.R + Convert.ToInt32(fraction * (rgb2.R - rgb1.R));
			int green = rgb1.G + Convert.ToInt32(fraction * (rgb2.G - rgb1.G));
			int blue = rgb1.B + Convert.ToInt32(fraction * (rgb2.B - rgb1.B));
			// The alpha is 255 here; ColorPen applies the opacity afterwards.
			return Color.FromArgb(red, green, blue);
		}

		private float Fraction(float val, int i1, int i2)
		{
			float v1 = Positions[i1];
			float v2 = Positions[i2];
			return (val - v1) / (v2 - v1);
		}

		private Color AverageColor(int i1, int i2, float fraction)
		{
			return AverageColor(Colors[i1], Colors[i2], fraction);
		}
	}

}
