/*
 * Shows a modal find box and returns the entered text through a ref parameter. Ask seeds a static
 * string, each edit in the text box copies into it, and Find or Cancel calls Finish to record the
 * result and close the form. Ask copies the string back only when Find was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GUI
{
	/// <summary>
	/// Modal find box that takes its input and result through static fields. Use Ask to open it.
	/// </summary>
	public class AskString : System.Windows.Forms.Form
	{
		private static bool OK = false;
		private static string s_ = "";
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tb;
		private System.Windows.Forms.Button bFind;
		private System.Windows.Forms.Button bCancel;

		/// <summary>
		/// The text box starts empty. s_ changes only on an edit, so pressing Find without typing
		/// returns the string that was passed in.
		/// </summary>
		public static bool Ask(ref string s)
		{
			OK = false;
			s_ = s;
			AskString form = new AskString();
			form.ShowDialog();
			// The result already sits in the static fields, so the form can be disposed before
			// they are read.
			form.Dispose();
			if (OK) 
			{
				s = s_;
			}
			return OK;
		}

		private System.ComponentModel.Container components = null;

		private AskString()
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

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.tb = new System.Windows.Forms.TextBox();
			this.bFind = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find:";
			// 
			// tb
			// 
			this.tb.Location = new System.Drawing.Point(40, 8);
			this.tb.Name = "tb";
			this.tb.Size = new System.Drawing.Size(240, 20);
			this.tb.TabIndex = 1;
			this.tb.Text = "";
			this.tb.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// bFind
			// 
			this.bFind.Location = new System.Drawing.Point(200, 40);
			this.bFind.Name = "bFind";
			this.bFind.Size = new System.Drawing.Size(80, 24);
			this.bFind.TabIndex = 2;
			this.bFind.TabStop = false;
			this.bFind.Text = "Find";
			this.bFind.Click += new System.EventHandler(this.bFind_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(200, 72);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(80, 24);
			this.bCancel.TabIndex = 3;
			this.bCancel.TabStop = false;
			this.bCancel.Text = "Cancel";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// AskString
			// 
			this.AcceptButton = this.bFind;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(292, 102);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bFind);
			this.Controls.Add(this.tb);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "AskString";
			this.ShowInTaskbar = false;
			this.Text = "Find...";
			this.ResumeLayout(false);

		}

		private void Finish(bool ok)
		{
			OK = ok;
			// Close ends ShowDialog inside Ask, which then reads OK.
			this.Close();
		}

		private void bFind_Click(object sender, System.EventArgs e)
		{
			Finish(true);
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			Finish(false);
		}

		private void tb_TextChanged(object sender, System.EventArgs e)
		{
			// Copies every edit, so s_ already holds the final text when Find closes the form.
			s_ = tb.Text;
		}
	}
}
