/*
 * Base for mouse drags. Created on a mouse down, it subscribes to the control's MouseMove and
 * MouseUp, and on release it unsubscribes and calls Release.
 */
using System;
using System.Windows.Forms;

namespace GUI
{
	public abstract class Dragger
	{
		protected Control caller;

		public Dragger(Control sender, MouseEventArgs e)
		{
			caller = sender;
			// Click runs inside this base constructor, before a subclass constructor body has set
			// its fields.
			MouseDown(sender, e);
		}

		private void MouseDown(Object sender, MouseEventArgs e)
		{
			caller.MouseUp += new MouseEventHandler(MouseUp);
			caller.MouseMove += new MouseEventHandler(MouseMove);
			Click(e);
		}

		private void MouseMove(Object sender, MouseEventArgs e)
		{
			Drag(e);
		}

		private void MouseUp(Object sender, MouseEventArgs e)
		{
			caller.MouseUp -= new MouseEventHandler(MouseUp);
			caller.MouseMove -= new MouseEventHandler(MouseMove);
			Release(e);
		}
	
		protected abstract void Click(MouseEventArgs e);
		protected abstract void Drag(MouseEventArgs e);
		protected abstract void Release(MouseEventArgs e);
	}
}
