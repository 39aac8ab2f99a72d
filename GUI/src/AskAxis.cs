/*
 * Edits a copy of a column's low and high limits and its orientation in a modal dialog. Ask puts
 * the copy and the automatic range into static fields, then shows the dialog; the constructor
 * reads that copy, so Ask must fill the fields first. Each edit in a text box or the checkbox
 * writes straight into the copy, and "Use Limits" loads the automatic range into it. Ask hands the
 * copy back through its ref parameter only when Finish recorded OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GUI {
    /// <summary>
    /// Modal dialog whose state is static. Ask must set column_ before the constructor reads it.
    /// </summary>
    public class AskAxis : System.Windows.Forms.Form {
        /// <summary>
        /// Reset by Ask before each showing and set only by Finish, so a dialog closed without
        /// either button reports false.
        /// </summary>
        static bool OK = false;
        static Logic.Column column_ = null;
        static double automaticLow_;
        /// <summary>
        /// Kept in static fields so that bAutomatic_Click can read the range long after Ask has
        /// returned into ShowDialog.
        /// </summary>
        static double automaticHigh_;
        
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbMaximum;
        private System.Windows.Forms.TextBox tbMinimum;
        private System.Windows.Forms.CheckBox cbRightsideUp;
        private System.Windows.Forms.Button bAutomatic;

        /// <summary>
        /// Changes go to a copy of the column. The caller's reference is replaced only when OK is
        /// pressed.
        /// </summary>
        public static bool Ask(ref Logic.Column column, double automaticLow, double automaticHigh) {
            // The fields are static and keep their values between calls, so a previous OK must not
            // carry over into this one.
            OK = false;
            column_ = new Logic.Column(column);
            automaticLow_ = automaticLow;
            automaticHigh_ = automaticHigh;
            AskAxis dlg = new AskAxis();
            dlg.ShowDialog();
            dlg.Dispose();
            // On Cancel the edited copy is dropped, and the caller's column keeps its earlier
            // values.
            if(OK)
                column = column_;
            return OK;
        }
        
        private System.ComponentModel.Container components = null;

        public AskAxis() {
            InitializeComponent();
            this.Name = column_.Name;
            // InitializeComponent has already set the designer title, so the column name is
            // appended to it.
            this.Text = this.Text + " for " + Name;
            // Assigning the text fires TextChanged, which parses the same value back into column_.
            tbMinimum.Text = column_.Low.ToString();
            tbMaximum.Text = column_.High.ToString();
            cbRightsideUp.Checked = column_.RightsideUp;
        }

        protected override void Dispose(bool disposing) {
            try {
                if( disposing ) {
                    if(components != null) 
                        components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.bCancel = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMinimum = new System.Windows.Forms.TextBox();
            this.tbMaximum = new System.Windows.Forms.TextBox();
            this.cbRightsideUp = new System.Windows.Forms.CheckBox();
            this.bAutomatic = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(156, 116);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(64, 24);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.Location = new System.Drawing.Point(156, 88);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(64, 24);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 7;
            this.label1.Text = "Minimum:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 24);
            this.label2.TabIndex = 8;
            this.label2.Text = "Maximum:";
            // 
            // tbMinimum
            // 
            this.tbMinimum.Location = new System.Drawing.Point(64, 16);
            this.tbMinimum.Name = "tbMinimum";
            this.tbMinimum.Size = new System.Drawing.Size(64, 20);
            this.tbMinimum.TabIndex = 9;
            this.tbMinimum.Text = "";
            this.tbMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMinimum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberFilter);
            this.tbMinimum.TextChanged += new System.EventHandler(this.tbMinimum_TextChanged);
            // 
            // tbMaximum
            // 
            this.tbMaximum.Location = new System.Drawing.Point(64, 48);
            this.tbMaximum.Name = "tbMaximum";
            this.tbMaximum.Size = new System.Drawing.Size(64, 20);
            this.tbMaximum.TabIndex = 10;
            this.tbMaximum.Text = "";
            this.tbMaximum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMaximum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberFilter);
            this.tbMaximum.TextChanged += new System.EventHandler(this.tbMaximum_TextChanged);
            // 
            // cbRightsideUp
            // 
            this.cbRightsideUp.Location = new System.Drawing.Point(8, 88);
            this.cbRightsideUp.Name = "cbRightsideUp";
            this.cbRightsideUp.Size = new System.Drawing.Size(96, 16);
            this.cbRightsideUp.TabIndex = 11;
            this.cbRightsideUp.Text = "Rightside Up";
            this.cbRightsideUp.CheckedChanged += new System.EventHandler(this.cbRightsideUp_CheckedChanged);
            // 
            // bAutomatic
            // 
            this.bAutomatic.Location = new System.Drawing.Point(144, 16);
            this.bAutomatic.Name = "bAutomatic";
            this.bAutomatic.Size = new System.Drawing.Size(72, 24);
            this.bAutomatic.TabIndex = 12;
            this.bAutomatic.Text = "Use Limits";
            this.bAutomatic.Click += new System.EventHandler(this.bAutomatic_Click);
            // 
            // AskAxis
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(224, 142);
            this.ControlBox = false;
            this.Controls.Add(this.bAutomatic);
            this.Controls.Add(this.cbRightsideUp);
            this.Controls.Add(this.tbMaximum);
            this.Controls.Add(this.tbMinimum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskAxis";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Axis Properties";
            this.ResumeLayout(false);

        }
        #endregion
        
        void Finish(bool ok) {
            // Close ends ShowDialog, so Ask resumes with the flag set here.
            OK = ok;
            Close();
        }

        private void bOK_Click(object sender, System.EventArgs e) {
            Finish(true);
        }

        private void bCancel_Click(object sender, System.EventArgs e) {
            Finish(false);
        }

        /// <summary>
        /// Only digits, '.', '-' and Backspace get through. Text such as "1-." can still result, so
        /// the TextChanged handlers parse it.
        /// </summary>
        private void NumberFilter(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if("0123456789.-\b".IndexOf(e.KeyChar) < 0)
                e.Handled = true;
        }

        private void tbMinimum_TextChanged(object sender, System.EventArgs e) {
            double value;
            // Text that does not parse, such as a lone "-", leaves the previous limit in place.
            if(Double.TryParse(tbMinimum.Text, out value))
                column_.Low = value;
        }

        private void tbMaximum_TextChanged(object sender, System.EventArgs e) {
            double value;
            // As with the minimum, text that does not parse leaves the previous High in place.
            if(Double.TryParse(tbMaximum.Text, out value))
                column_.High = value;
        }

        private void cbRightsideUp_CheckedChanged(object sender, System.EventArgs e) {
            column_.RightsideUp = cbRightsideUp.Checked;
        }

        /// <summary>
        /// The column is set first. Setting the text then fires TextChanged, which parses the same
        /// values back.
        /// </summary>
        private void bAutomatic_Click(object sender, System.EventArgs e) {
            column_.Low = automaticLow_;
            column_.High = automaticHigh_;
            tbMinimum.Text = column_.Low.ToString();
            tbMaximum.Text = column_.High.ToString();
        }
    }
}
