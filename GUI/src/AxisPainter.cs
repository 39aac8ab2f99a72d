/*
 * Draws one axis of a parallel-coordinates chart. Paint draws a vertical line at the axis's
 * horizontal position from Range.Low to Range.High, then a title box above the line, then a small
 * cross that marks which end of the axis is up.
 */
using System;
using Representation;
using System.Drawing;

namespace GUI
{
	public class AxisPainter
	{
		static Pen pen = Pens.LightSteelBlue;

		public AxisPainter()
		{
		}

		public void Paint(Axis axis, Graphics g, int width)
		{
			g.DrawLine(pen, Top(axis), Bottom(axis));
			PaintTitle(axis, g, width);
			PaintOrientationIndicator(axis, g);
      }

		private void PaintTitle(Axis axis, Graphics g, int width)
		{
			// The title box is width pixels wide, centred on the axis, and fills the chart's title
			// strip above its top. The white fill covers whatever was drawn there before.
			Rectangle r = Rectangle.FromLTRB(axis.H - width / 2, Top(axis).Y - ParallelCoordinates.titleHeight, axis.H + width / 2, Top(axis).Y);
			g.FillRectangle(Brushes.White, r);
			Font font = new Font("Courier New", 8);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			g.DrawString(axis.Name, font, Brushes.SteelBlue, r, sf);
			font.Dispose();
			sf.Dispose();
		}

		private void PaintOrientationIndicator(Axis axis, Graphics g)
		{
			if (axis.Column.RightsideUp) 
			{
				PaintCross(Top(axis), g);
			}
			else 
			{
				PaintCross(Bottom(axis), g);
			}
		}

		private void PaintCross(Point point, Graphics g)
		{
			Point p1, p2, p3, p4;
			// The cross is a plus sign five pixels across, centred five pixels right of the point
			// so that it sits beside the axis line rather than on it.
			p1 = new Point(point.X + 3, point.Y);
			p2 = new Point(point.X + 7, point.Y);
			g.DrawLine(pen, p1, p2);
			p3 = new Point(point.X + 5, point.Y - 2);
			p4 = new Point(point.X + 5, point.Y + 2);
			g.DrawLine(pen, p3, p4);
		}

		private Point Top(Axis axis)
		{
			// Range.Low is used as Y, so Low is the upper end on screen, where Y grows downward.
			return new Point(axis.H, axis.Range.Low);
		}

		private Point Bottom(Axis axis)
		{
			return new Point(axis.H, axis.Range.High);
		}
	}
}
