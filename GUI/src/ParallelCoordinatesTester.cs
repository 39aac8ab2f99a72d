using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using Logic;

namespace GUI {
    /// <summary>
    /// Drives the chart as the main window does: its public commands, and the mouse through the
    /// handlers that the window's events reach.
    /// </summary>
    [TestFixture]
    public class ParallelCoordinatesTester {
        /// <summary>
        /// The chart's mouse and paint handlers, as the window calls them.
        /// </summary>
        class Chart: ParallelCoordinates {
            public void Press(int x, int y, int clicks) {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
            }
            public void Release(int x, int y) {
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
            public void MoveTo(int x, int y) {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            }
            public void ClickAt(int x, int y) {
                Press(x, y, 1);
                Release(x, y);
            }
            public Bitmap Painted() {
                Bitmap b = new Bitmap(Width, Height);
                using(Graphics g = Graphics.FromImage(b)) {
                    g.Clear(Color.White);
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return b;
            }
        }

        /// <summary>
        /// A drag whose feedback is the list of tips it was drawn at.
        /// </summary>
        class Feedback: ParallelCoordinatesDragger {
            public List<Point> shown = new List<Point>();
            public Point finished;
            public Feedback(ParallelCoordinates chart, int x, int y)
                : base(chart, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)) {
            }
            protected override void ShowFeedback() {
                shown.Add(lastTip);
            }
            protected override void Finish() {
                finished = lastTip;
            }
        }

        // 300 by 335: axes mpg, cyl, hp at x 50, 150, 250, from pixel 30 (high) to 330 (low).
        // At x 75, a quarter of the way from mpg to cyl, fiat runs at y 105 and ford at 255.
        const string data = "mpg\tcyl\thp\n" + "ford\t15\t8\t150\n" + "fiat\t31\t4\t66\n"
            + "saab\t23\t4\t110\n" + "buick\t19\t8\t190\n" + "honda\t27\t4\t70\n";
        string path;
        Chart chart;

        [SetUp] public void Setup() {
            path = Path.GetTempFileName();
            File.WriteAllText(path, data);
            chart = new Chart();
            chart.Size = new Size(300, 335);
            chart.SetDocument(path);
        }

        [TearDown] public void TearDown() {
            chart.Dispose();
            File.Delete(path);
        }

        /// <summary>
        /// Sets a timer that finds the next dialog of type T, once it is shown, and answers it.
        /// </summary>
        static void Answer<T>(Action<T> answer) where T: Form {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                foreach(Form f in Application.OpenForms) {
                    if(f is T) {
                        timer.Stop();
                        answer((T)f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        static Control Named(Form form, string name) {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// How far the pixels fall short of white in green, which black, grey and red all lack.
        /// </summary>
        static int Darkness(Bitmap b) {
            int n = 0;
            for(int x = 0; x < b.Width; x++)
                for(int y = 0; y < b.Height; y++)
                    n += 255 - b.GetPixel(x, y).G;
            return n;
        }

        static int Pixels(Bitmap b, Color color) {
            int n = 0;
            for(int x = 0; x < b.Width; x++)
                for(int y = 0; y < b.Height; y++)
                    if(b.GetPixel(x, y).ToArgb() == color.ToArgb())
                        n++;
            return n;
        }

        [Test] public void Open() {
            int raised = 0;
            chart.DocumentChangedEvent += delegate { raised++; };
            chart.SetDocument(path);
            Assert.AreEqual(path, chart.DocumentName);
            Assert.AreEqual(5, chart.RecordCount);
            Assert.AreEqual(1, raised);
        }

        [Test] public void OpenAgainClearsTheSelection() {
            chart.Find("");
            chart.MoveTo(250, 200);
            string other = Path.GetTempFileName();
            File.WriteAllText(other, "a\tb\none\t1\t2\ntwo\t2\t1\n");
            chart.SetDocument(other);
            File.Delete(other);
            Assert.AreEqual("", chart.SelectionDescription());
            chart.Painted();
            // The new document has no third axis to point at.
            Assert.AreEqual("", chart.PointedAtAxis());
            chart.Find("");
            Assert.AreEqual("2 (100%) selected ", chart.SelectionDescription());
        }

        [Test] public void ClickSelectsInEachMode() {
            int raised = 0;
            chart.SelectionChangedEvent += delegate { raised++; };
            chart.MoveTo(50, 200);
            chart.ClickAt(75, 105);
            Assert.AreEqual("fiat (31)", chart.SelectionDescription());
            chart.Select(0, Selection.Mode.Extend);
            Assert.AreEqual("2 (40%) selected (15 : 31)", chart.SelectionDescription());
            chart.Select(0, Selection.Mode.Refine);
            Assert.AreEqual("ford (15)", chart.SelectionDescription());
            chart.Select(4, Selection.Mode.Toggle);
            Assert.AreEqual("2 (40%) selected (15 : 27)", chart.SelectionDescription());
            chart.ClickAt(75, 300);
            Assert.AreEqual("", chart.SelectionDescription());
            Assert.AreEqual(5, raised);
        }

        [Test] public void DragSelectsAcrossAnAxis() {
            // On mpg, pixels 90 to 190 hold the values 22.5 to 27.8: saab and honda.
            chart.Press(40, 90, 1);
            chart.Release(60, 190);
            Assert.AreEqual("2 (40%) selected ", chart.SelectionDescription());
        }

        [Test] public void DragFeedbackIsErasedWhereItWasDrawn() {
            Feedback drag = new Feedback(chart, 40, 90);
            chart.MoveTo(50, 150);
            chart.Release(60, 190);
            // Each tip is drawn twice: once to show the feedback, once to erase it.
            Assert.AreEqual(new Point[] { new Point(40, 90), new Point(40, 90), new Point(50, 150),
                new Point(50, 150) }, drag.shown);
            Assert.AreEqual(new Point(60, 190), drag.finished);
        }

        [Test] public void DragTitleMovesAxis() {
            int raised = 0;
            chart.AxisChangedEvent += delegate { raised++; };
            chart.Press(50, 10, 1);
            chart.Release(290, 10);
            chart.MoveTo(250, 200);
            Assert.AreEqual("mpg (15 : 31)", chart.PointedAtAxis());
            chart.MoveTo(50, 200);
            Assert.AreEqual("cyl (4 : 8)", chart.PointedAtAxis());
            Assert.AreEqual(2, raised);
        }

        [Test] public void DoubleClickTitleEditsAxis() {
            KeyPressEventArgs backspace = new KeyPressEventArgs('\b');
            Answer<AskAxis>(delegate(AskAxis form) {
                typeof(AskAxis).GetMethod("NumberFilter", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { Named(form, "tbMaximum"), backspace });
                Named(form, "tbMaximum").Text = "99";
                ((Button)form.CancelButton).PerformClick();
            });
            chart.Press(150, 10, 2);
            Assert.IsFalse(backspace.Handled);
            chart.MoveTo(150, 200);
            Assert.AreEqual("cyl (4 : 8)", chart.PointedAtAxis());
            Answer<AskAxis>(delegate(AskAxis form) {
                Named(form, "tbMaximum").Text = "10";
                ((Button)form.AcceptButton).PerformClick();
            });
            chart.Press(150, 10, 2);
            Assert.AreEqual("cyl (4 : 10)", chart.PointedAtAxis());
            // Closed from its title bar after an OK, it changes nothing.
            Answer<AskAxis>(delegate(AskAxis form) {
                Named(form, "tbMaximum").Text = "99";
                form.Close();
            });
            chart.Press(150, 10, 2);
            Assert.AreEqual("cyl (4 : 10)", chart.PointedAtAxis());
        }

        [Test] public void Find() {
            chart.Find("");
            Assert.AreEqual("5 (100%) selected ", chart.SelectionDescription());
            chart.Find("AA");
            Assert.AreEqual("saab ", chart.SelectionDescription());
            // Find... as the window asks for the text: found once, then closed from its title bar.
            string s = "";
            Answer<AskString>(delegate(AskString form) {
                Named(form, "tb").Text = "ord";
                ((Button)form.AcceptButton).PerformClick();
            });
            Assert.IsTrue(AskString.Ask(ref s));
            Assert.AreEqual("ord", s);
            Answer<AskString>(delegate(AskString form) { form.Close(); });
            Assert.IsFalse(AskString.Ask(ref s));
        }

        [Test] public void DarkenAndLighten() {
            int start = Darkness(chart.Painted());
            chart.Darken();
            Assert.Greater(Darkness(chart.Painted()), start);
            chart.Lighten();
            chart.Lighten();
            Assert.Less(Darkness(chart.Painted()), start);
        }

        [Test] public void PrintLeavesOutTheHighlight() {
            chart.ClickAt(75, 105);
            Bitmap page = new Bitmap(700, 700);
            using(Graphics g = Graphics.FromImage(page)) {
                g.Clear(Color.White);
                chart.Print(new PrintPageEventArgs(g, new Rectangle(50, 50, 600, 600), new Rectangle(0, 0, 700, 700), null));
            }
            // Scaled to 537 by 600 at the margin's left, 50: the first axis stands at 50 + 89.
            Assert.Greater(Darkness(page), 0);
            Assert.AreEqual(0, Darkness(page.Clone(new Rectangle(0, 0, 100, 700), page.PixelFormat)));
            Assert.AreEqual(0, Darkness(page.Clone(new Rectangle(590, 0, 110, 700), page.PixelFormat)));
            Assert.AreEqual(0, Pixels(page, Color.Red));
            // The screen layout is back: the highlight is drawn where fiat is.
            Assert.Greater(Pixels(chart.Painted(), Color.Red), 0);
            chart.ClickAt(75, 105);
            Assert.AreEqual("fiat ", chart.SelectionDescription());
        }

        [Test] public void ColorsFollowTheColumnAfterAMove() {
            chart.Press(50, 10, 1);
            chart.Release(290, 10);
            double[] shown = null;
            Answer<AskColoringScheme>(delegate(AskColoringScheme form) {
                foreach(Control c in form.Controls)
                    if(c is Histogram)
                        shown = ((Histogram)c).Values;
                ((Button)form.AcceptButton).PerformClick();
            });
            chart.EditColoringScheme();
            Assert.AreEqual(new double[] { 15, 31, 23, 19, 27 }, shown);
            FieldInfo schemeField = typeof(ParallelCoordinates)
                .GetField("scheme", BindingFlags.NonPublic | BindingFlags.Instance);
            BlendColoringScheme scheme = (BlendColoringScheme)schemeField.GetValue(chart);
            Assert.AreEqual(15, scheme.Min);
            Assert.AreEqual(31, scheme.Max);
            // Closed from its title bar after a change, the dialog leaves the scheme as it was.
            Answer<AskColoringScheme>(delegate(AskColoringScheme form) {
                ((CheckBox)Named(form, "ckDiscrete")).Checked = true;
                form.Close();
            });
            chart.EditColoringScheme();
            Assert.AreSame(scheme, schemeField.GetValue(chart));
        }
    }
}
