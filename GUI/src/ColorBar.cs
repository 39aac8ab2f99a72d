/*
 * A control for editing a ColorBlend. The top half shows the blend as a gradient, or as flat bars
 * in discrete mode, and the bottom half shows one triangle per stop. On mouse down, WhichTriangle
 * finds the stop under the pointer. A double-click recolours that stop, a click on empty space
 * inserts a stop, and a press on an inner stop starts a TriangleDragger that calls MoveTriangleTo
 * as the mouse moves. The end stops can be recoloured but are never moved or deleted here. The
 * assigned ColorBlend is edited in place, so other holders of the same object see the changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GUI
{
	public partial class ColorBar : System.Windows.Forms.Control
	{
		/// <summary>
		/// Holds the WhichTriangle result of the latest mouse down: -1 for empty space, -2 for the
		/// last stop, otherwise the stop index.
		/// </summary>
		private int lastClickedTriangle = -1;
		private bool discrete = false;
		private ColorBlend blend = null;
		private System.ComponentModel.Container components = null;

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
		public ColorBlend Blend 
		{
			set 
			{
				blend = value;
			}
		}

		public void DeleteLastClickedTriangle()
		{
			// Only inner stops are removed; -1, -2, 0 and the last index leave the blend
			// unchanged.
			if (lastClickedTriangle <= 0 || lastClickedTriangle >= LastPosition)
				return;
			// Both arrays are rebuilt one shorter, with every stop except lastClickedTriangle kept
			// in order.
			Color[] colors = new Color[blend.Colors.Length - 1];
			float[] positions = new float[Positions - 1];
			for (int i = 0; i < lastClickedTriangle; i++) 
			{
				colors[i] = blend.Colors[i];
				positions[i] = blend.Positions[i];
			}
			for (int i = lastClickedTriangle + 1; i < Positions; i++) 
			{
				colors[i - 1] = blend.Colors[i];
				positions[i - 1] = blend.Positions[i];
			}
			blend.Colors = colors;
			blend.Positions = positions;
			Refresh();
		}


		public void MoveTriangleTo(int h, int index)
		{
			// Clamps h to one pixel right of the previous stop and one pixel left of the next, so
			// stops keep their order. With neighbours at 40 and 90 px, a drag to 120 gives 89.
			// Index must be an inner stop, because both neighbours are read.
			int bigger = Math.Max(H(index - 1) + 1, h);
			int newh = Math.Min(bigger, H(index + 1) - 1);
			blend.Positions[index] = X(newh);
			Refresh();
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			if (blend == null)
				return;
			if (discrete) 
			{
				PaintDiscrete(e.Graphics);
			}
			else 
			{
				PaintContinuous(e.Graphics);
			}
			PaintTriangles(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			int selectedTriangle = WhichTriangle(e.X);
			lastClickedTriangle = selectedTriangle;
			if (selectedTriangle != -1 && e.Clicks == 2) 
			{
				ChangeTriangleColor(selectedTriangle);
			}
			else 
			{
				switch(selectedTriangle)
				{
					case -1:
						MakeNewTriangle(e.X);
						break;
					case -2: // last position
					case 0: // first position
						break;
					default:
						Drag(selectedTriangle, e);
						break;
				}
			}
		}

		private int LastPosition
		{
			get 
			{
				return Positions - 1;
			}
		}

		private int Positions
		{
			get 
			{
				return blend.Positions.Length;
			}
		}

		private bool Near(int h1, int h2)
		{
			// The tolerance equals half the control height, the same half-width the triangles are
			// drawn with.
			return Math.Abs(h1 - h2) <= Height / 2;
		}

		private void Drag(int index, MouseEventArgs e)
		{
			new TriangleDragger(this, e, index);
		}

		private Brush NthBrush(int i)
		{
			return new SolidBrush(blend.Colors[i]);
		}

		private int H(int i)
		{
			// Converts a 0–1 stop position to pixels; 0.25 on a 200-px-wide bar gives 50.
			return Convert.ToInt32(blend.Positions[i] * Width);
		}

		private float X(int h)
		{
			return Convert.ToSingle(h) / Convert.ToSingle(Width);
		}

		/// <summary>
		/// Stop i's marker in the bottom half: apex at the band's lower edge, base along the
		/// bottom, as wide on each side as Near's hit tolerance.
		/// </summary>
		private Point[] Triangle(int i)
		{
			int half = Height / 2;
			return new Point[] {
				new Point(H(i), half),
				new Point(H(i) - half, Height),
				new Point(H(i) + half, Height)
			};
		}

		private void PaintTriangle(Graphics g, int i)
		{
			using (Brush brush = NthBrush(i))
				g.FillPolygon(brush, Triangle(i));
		}

		private void PaintDiscrete(Graphics g)
		{
			// Draws one bar per gap between neighbouring stops, so there is one bar fewer than
			// there are stops.
			for (int i = 0; i < Positions - 1; i++) 
			{
				PaintBar(g, i);
			}
		}

		private void PaintBar(Graphics g, int i)
		{
			int h1 = H(i);
			int h2 = H(i + 1);
			// The bar from stop i to stop i+1 takes stop i+1's colour, the same way
			// DiscreteColorOf picks colours, so the first stop's colour never appears in the bars.
			// The extra pixel avoids gaps between bars.
			Rectangle r = new Rectangle(h1, 0, h2 - h1 + 1, Height/2);
			using (Brush brush = NthBrush(i + 1))
				g.FillRectangle(brush, r);
		}

		private void PaintContinuous(Graphics g)
		{
			// The black-to-black colours are replaced by InterpolationColors. That property needs
			// the first position at 0 and the last at 1, and these end stops are never moved here.
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.Black, Color.Black, 0, false);
			lgb.InterpolationColors = blend;
			lgb.GammaCorrection = true;
			Rectangle r = DisplayRectangle;
			r.Height = Height/2;
			g.FillRectangle(lgb, r);
			lgb.Dispose();
		}

		private void PaintTriangles(Graphics g)
		{
			for(int i = 0;i<Positions;i++)
				PaintTriangle(g, i);
		}

		private void ChangeTriangleColor(int index)
		{
			if (index == -2) 
			{
				index = LastPosition;
			}
			ColorDialog dialog = new ColorDialog();
			dialog.Color = blend.Colors[index];
			// The dialog result is not checked; only a changed Color updates the stop and
			// repaints.
			dialog.ShowDialog();
			if (dialog.Color != blend.Colors[index]) 
			{
				blend.Colors[index] = dialog.Color;
				Refresh();
			}
		}

		private int WhichTriangle(int h)
		{
			// Checks every stop except the last in index order, so when stops overlap the lower
			// index wins. The last stop is checked separately so that it can be reported as -2.
			for (int i = 0; i < LastPosition; i++) 
			{
				if (Near(h, H(i))) 
				{
					return i;
				}
			}
			if (Near(h, H(LastPosition)))
				return -2;
			return -1; // not found
		}

		private void MakeNewTriangle(int h)
		{
			float x = X(h);
			Color[] colors = new Color[blend.Colors.Length + 1];
			float[] positions = new float[Positions + 1];
			int newindex, oldindex;
			// Stops left of x keep their index and the rest shift up one, which leaves a single
			// unfilled slot holding 0.
			for (oldindex = 0; oldindex < Positions; oldindex++) 
			{
				newindex = blend.Positions[oldindex] < x ? oldindex : oldindex + 1;
				colors[newindex] = blend.Colors[oldindex];
				positions[newindex] = blend.Positions[oldindex];
			}
			int insertedIndex = -1;
			// Finds that slot. With positions {0, 0.5, 1} and x = 0.3, the array becomes {0, 0,
			// 0.5, 1}; position 0.5 at i = 2 is the first above x, so the new stop goes at index
			// 1.
			for (int i = 1; i < positions.Length; i++) 
			{
				if (positions[i] > x) 
				{
					insertedIndex = i - 1;
					break;
				}
			}
			positions[insertedIndex] = x;
			// The new stop starts black, and then the colour dialog is offered for it.
			colors[insertedIndex] = Color.Black;
			blend.Colors = colors;
			blend.Positions = positions;
			ChangeTriangleColor(insertedIndex);
			Refresh();
		}

		public ColorBar()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
	}
}
