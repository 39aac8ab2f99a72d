/*
 * Moves one colour-bar stop while the mouse is dragged, passing each pointer X to
 * ColorBar.MoveTriangleTo; press and release do nothing.
 */
using System.Windows.Forms;

namespace GUI
{
	public class TriangleDragger:Dragger
	{
		int index;
		ColorBar bar
		{
			get
			{ 
				return caller as ColorBar;	
			}
		}

		
		public TriangleDragger(ColorBar sender, MouseEventArgs e, int index):base(sender, e)
		{
			this.index = index;
		}


		protected override void Click(MouseEventArgs e)
		{
		}


		protected override void Drag(MouseEventArgs e)
		{
			bar.MoveTriangleTo(e.X, index);
		}

		protected override void Release(MouseEventArgs e)
		{
		}
	}
}
