/*
 * Joins a ParallelCoordinates chart to a menu, open and print dialogs and a status bar. Menu
 * handlers hand their work straight to the chart, and the chart's document, selection and axis
 * events come back to set the title and status text. The chart and its Print, Find and Colors
 * items start disabled and become enabled only when the chart reports a new document, whether
 * loaded from the command line or through Open. Darker and Lighter are enabled from the start.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GUI
{
	/// <summary>
	/// The program's window: one chart that fills it, a menu of the chart's commands and a status
	/// bar. Print, Find and Colors read the document unchecked, and so do the chart's drags and
	/// double clicks, so they all wait for one to be loaded.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		private ParallelCoordinates chart;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miOpen;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miFind;
		private System.Windows.Forms.MenuItem miColors;
		private System.Windows.Forms.MenuItem miDarker;
		private System.Windows.Forms.MenuItem miLighter;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;

		/// <summary>
		/// An optional first argument is a data file, opened at start.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			MainWindow window = new MainWindow();
			if (args.Length > 0)
			{
				// The constructor has already attached the chart's event handlers, so whatever
				// this load raises reaches them.
				window.chart.SetDocument(args[0]);
			}
			Application.Run(window);
		}

		private System.ComponentModel.Container components = null;

		public MainWindow()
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
			this.chart = new GUI.ParallelCoordinates();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miOpen = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miFind = new System.Windows.Forms.MenuItem();
			this.miColors = new System.Windows.Forms.MenuItem();
			this.miDarker = new System.Windows.Forms.MenuItem();
			this.miLighter = new System.Windows.Forms.MenuItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// chart
			// 
			this.chart.BackColor = System.Drawing.Color.White;
			this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chart.Enabled = false;
			this.chart.Name = "chart";
			this.chart.TabIndex = 0;
			this.chart.DocumentChangedEvent += new System.EventHandler(this.chart_DocumentChanged);
			this.chart.SelectionChangedEvent += new System.EventHandler(this.chart_SelectionChanged);
			this.chart.AxisChangedEvent += new System.EventHandler(this.chart_AxisChanged);
			// 
			// statusBar
			// 
			this.statusBar.Name = "statusBar";
			this.statusBar.TabIndex = 1;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miFile,
				this.miFind,
				this.miColors,
				this.miDarker,
				this.miLighter});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miOpen,
				this.miPrint});
			this.miFile.Text = "&File";
			// 
			// miOpen
			// 
			this.miOpen.Index = 0;
			this.miOpen.Text = "&Open...";
			this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
			// 
			// miPrint
			// 
			this.miPrint.Enabled = false;
			this.miPrint.Index = 1;
			this.miPrint.Text = "&Print...";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miFind
			// 
			this.miFind.Enabled = false;
			this.miFind.Index = 1;
			this.miFind.Text = "F&ind...";
			this.miFind.Click += new System.EventHandler(this.miFind_Click);
			// 
			// miColors
			// 
			this.miColors.Enabled = false;
			this.miColors.Index = 2;
			this.miColors.Text = "&Colors...";
			this.miColors.Click += new System.EventHandler(this.miColors_Click);
			// 
			// miDarker
			// 
			this.miDarker.Index = 3;
			this.miDarker.Text = "&Darker";
			this.miDarker.Click += new System.EventHandler(this.miDarker_Click);
			// 
			// miLighter
			// 
			this.miLighter.Index = 4;
			this.miLighter.Text = "&Lighter";
			this.miLighter.Click += new System.EventHandler(this.miLighter_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Title = "Open a data file";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.chart);
			this.Controls.Add(this.statusBar);
			this.Menu = this.mainMenu;
			this.Name = "MainWindow";
			this.Text = "Parallel Coordinates";
			this.ResumeLayout(false);

		}

		private void miOpen_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				chart.SetDocument(openFileDialog.FileName);
			}
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				// The dialog works on printDocument, so its chosen settings apply, and Print
				// raises PrintPage for the chart to draw.
				printDocument.Print();
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// HasMorePages is left false, so each print job is one page.
			chart.Print(e);
		}

		private void miFind_Click(object sender, System.EventArgs e)
		{
			// Ask edits the string through ref; Find runs only when Ask returns true.
			string s = "";
			if (AskString.Ask(ref s))
			{
				chart.Find(s);
			}
		}

		private void miColors_Click(object sender, System.EventArgs e)
		{
			chart.EditColoringScheme();
		}

		private void miDarker_Click(object sender, System.EventArgs e)
		{
			chart.Darken();
		}

		private void miLighter_Click(object sender, System.EventArgs e)
		{
			chart.Lighten();
		}

		private void chart_DocumentChanged(object sender, System.EventArgs e)
		{
			this.Text = chart.DocumentName + " (" + chart.RecordCount + " records)";
			// Clears selection text left over from the previous document.
			statusBar.Text = "";
			// These are the only places the chart and the three items get enabled, and nothing
			// disables them again.
			chart.Enabled = true;
			miPrint.Enabled = true;
			miFind.Enabled = true;
			miColors.Enabled = true;
		}

		private void chart_SelectionChanged(object sender, System.EventArgs e)
		{
			statusBar.Text = chart.SelectionDescription();
		}

		private void chart_AxisChanged(object sender, System.EventArgs e)
		{
			// Replaces any selection text; the status bar shows whichever event came last.
			statusBar.Text = chart.PointedAtAxis();
		}
	}
}
