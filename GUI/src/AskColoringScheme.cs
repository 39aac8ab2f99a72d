/*
 * Runs a modal dialog that edits a blend colouring scheme: a list of columns with a histogram of
 * the chosen one, a colour bar of gradient stops, a discrete toggle and a highlight colour button.
 * Ask copies its arguments into static fields, the constructor reads them to fill the controls,
 * and the event handlers write back into the same scheme object. Finish stores the result flag and
 * closes the form, and Ask reads that flag once ShowDialog returns. Because the state is static,
 * two dialogs open at once would share one set of fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Representation;

namespace GUI
{
	/// <summary>
	/// Modal dialog whose state lives in static fields, because the constructor reads them. Only
	/// Ask sets them, so build the form through Ask alone.
	/// </summary>
	public class AskColoringScheme : System.Windows.Forms.Form
	{
		private static ColorBlend blend_ = null;
		private static BlendColoringScheme scheme_ = null;
		private static Document document_ = null;
		/// <summary>
		/// Stays false unless Finish(true) runs, so Escape, the Cancel button and the title bar
		/// close all count as a cancel.
		/// </summary>
		private static bool OK = false;
		private static Color hiliteColor_;
		private ColorBar bar;
		private System.Windows.Forms.CheckBox ckDiscrete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bHilite;
		private System.Windows.Forms.ComboBox cbColumns;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private Histogram histogram1;

		/// <summary>
		/// The bar, checkbox and column list change the passed scheme object and its blend
		/// directly. Only the highlight colour waits for OK before it reaches the caller.
		/// </summary>
		public static bool Ask(ref BlendColoringScheme scheme, ref Color hiliteColor, Document document)
		{
			OK = false;
			scheme_ = scheme;
			document_ = document;
			blend_ = scheme_.Blend;
			hiliteColor_ = hiliteColor;
			AskColoringScheme form = new AskColoringScheme();
			form.ShowDialog();
			// A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
			// disposed here.
			form.Dispose();
			if (OK) 
			{
				scheme = scheme_;
				hiliteColor = hiliteColor_;
			}
			return OK;
		}

		private System.ComponentModel.Container components = null;

		public AskColoringScheme()
		{
			// The order matters. Selecting the matching column fires SelectedIndexChanged, which
			// fills the histogram and writes scheme_.Axis. Setting Checked fires ToggleDiscrete,
			// which runs before the bar has a blend, so the bar's paint returns early.
			InitializeComponent();
			LoadComboBox();
			ckDiscrete.Checked = scheme_.Discrete;
			bar.Discrete = scheme_.Discrete;
			bar.Blend = blend_;
			this.bHilite.BackColor = hiliteColor_;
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
            this.histogram1 = new GUI.Histogram();
            this.cbColumns = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.bar = new GUI.ColorBar();
            this.ckDiscrete = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bHilite = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // histogram1
            // 
            this.histogram1.BinCount = 0;
            this.histogram1.Cursor = System.Windows.Forms.Cursors.Default;
            this.histogram1.Location = new System.Drawing.Point(8, 40);
            this.histogram1.Name = "histogram1";
            this.histogram1.Size = new System.Drawing.Size(272, 96);
            this.histogram1.TabIndex = 0;
            this.histogram1.Text = "histogram";
            this.histogram1.Values = null;
            // 
            // cbColumns
            // 
            this.cbColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumns.Location = new System.Drawing.Point(56, 8);
            this.cbColumns.Name = "cbColumns";
            this.cbColumns.Size = new System.Drawing.Size(224, 21);
            this.cbColumns.TabIndex = 1;
            this.cbColumns.SelectedIndexChanged += new System.EventHandler(this.cbColumns_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Color by:";
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.Location = new System.Drawing.Point(220, 188);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(64, 24);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(220, 220);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(64, 24);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bar
            // 
            this.bar.Cursor = System.Windows.Forms.Cursors.Default;
            this.bar.Discrete = false;
            this.bar.Location = new System.Drawing.Point(8, 144);
            this.bar.Name = "bar";
            this.bar.Size = new System.Drawing.Size(272, 16);
            this.bar.TabIndex = 5;
            // 
            // ckDiscrete
            // 
            this.ckDiscrete.Location = new System.Drawing.Point(8, 168);
            this.ckDiscrete.Name = "ckDiscrete";
            this.ckDiscrete.Size = new System.Drawing.Size(80, 16);
            this.ckDiscrete.TabIndex = 6;
            this.ckDiscrete.Text = "Discrete";
            this.ckDiscrete.CheckedChanged += new System.EventHandler(this.ckDiscrete_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 203);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Highlight Color:";
            // 
            // bHilite
            // 
            this.bHilite.Location = new System.Drawing.Point(96, 200);
            this.bHilite.Name = "bHilite";
            this.bHilite.Size = new System.Drawing.Size(24, 23);
            this.bHilite.TabIndex = 8;
            this.bHilite.Click += new System.EventHandler(this.bHilite_Click);
            // 
            // AskColoringScheme
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(288, 246);
            this.Controls.Add(this.bHilite);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckDiscrete);
            this.Controls.Add(this.bar);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbColumns);
            this.Controls.Add(this.histogram1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "AskColoringScheme";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Color Settings";
            this.ResumeLayout(false);

        }

		private void ToggleDiscrete()
		{
			// The scheme and the bar get the same flag, so the bar's bands match the discrete
			// colours the scheme gives traces.
			scheme_.Discrete = ckDiscrete.Checked;
			bar.Discrete = scheme_.Discrete;
			bar.Refresh();
		}

		private void LoadComboBox()
		{
			for (int i = 0; i < document_.Axes.Length; i++) 
			{
				Representation.Axis axis = document_.Axes[i];
				this.cbColumns.Items.Add(axis.Name);
				// If no axis matches, nothing is selected and the histogram stays empty.
				if (axis.Index == scheme_.Axis) 
				{
					this.cbColumns.SelectedIndex = i;
				}
			}
		}

		private void Finish(bool ok)
		{
			OK = ok;
			// Close ends ShowDialog inside Ask, which then reads OK.
			this.Close();
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			Finish(true);
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			Finish(false);
		}

		private void cbColumns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// List position i maps to Axes[i] because LoadComboBox added the names in that order.
			// The scheme stores that axis's own Index, while TraceValues is given the list
			// position.
			scheme_.Axis = document_.Axes[cbColumns.SelectedIndex].Index;
			this.histogram1.Values = document_.TraceValues(cbColumns.SelectedIndex);
			// The Values setter rebuilds the bins with the current count, which starts at 0.
			// Setting 10 afterwards rebuilds them again.
			this.histogram1.BinCount = 10;
			this.histogram1.Refresh();
		}

		private void ckDiscrete_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleDiscrete();
		}

		/// <summary>
		/// The form handles Delete here, before any focused control sees it, so the key deletes a
		/// gradient stop wherever focus is. Returning true consumes the key.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Delete) 
			{
				bar.DeleteLastClickedTriangle();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void bHilite_Click(object sender, System.EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = hiliteColor_;
			dialog.ShowDialog();
			// If the colour is unchanged, including a cancelled dialog that leaves Color as it
			// was, the repaint is skipped.
			if (dialog.Color != hiliteColor_) 
			{
				hiliteColor_ = dialog.Color;
				this.bHilite.BackColor = hiliteColor_;
				this.Refresh();
			}
		}
	}
}
