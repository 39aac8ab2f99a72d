using System.Drawing;

using NUnit.Framework;

using Logic;

namespace Representation
{
    [TestFixture] public class DocumentTester
    {
        private Document doc = null;
        private Trace trace = null;

        [SetUp] public void Setup()
        {
            // Each row is a tab-separated name then four values; row c's 3.0 fits column D's 0..3
            // range.
            Row[] r = new Row[] { new Row("a\t0.0\t0.0\t0.0\t0.0"),
                                  new Row("b\t1.0\t1.0\t1.0\t1.0"),
                                  new Row("c\t1.0\t0.0\t0.5\t3.0") };
            
            Column[] c = new Column[] { new Column(0, "A", 0, 1, true),
                                        new Column(1, "B", 0, 1, true),
                                        new Column(2, "C", 0, 1, true),
            							new Column(3, "D", 0, 3, true) };
            Table t = new Table(r, c);
            doc = new Document(t);
            // A 100-pixel width over four axes gives gap 25 and axes at 12, 37, 62, 87.
            doc.FitTo(new Rectangle(0, 0, 100, 100));

            trace = new Trace(r[1]);
        }

        [Test] public void TestingTesting()
        {
            Assert.AreEqual(0, 0);
        }

        [Test] public void AxisBefore1()
        {
            Assert.AreEqual(0, doc.AxisBefore(25));
        }

        [Test] public void AxisBefore2()
        {
            Assert.AreEqual(2, doc.AxisBefore(75));
        }

        [Test] public void AxisBefore3()
        {
            // 10 lies left of the first axis at 12, so there is none before it.
            Assert.AreEqual(-1, doc.AxisBefore(10));
        }

        [Test] public void AxisAfter1()
        {
            Assert.AreEqual(1, doc.AxisAfter(25));
        }

        [Test] public void TraceAt1()
        {
            // At x 25 the traces run at y 0 or 100 (c crosses from 0 down to 100), none within 2
            // pixels of 25.
            Assert.AreEqual(-1, doc.TraceAt(new Point(25,25)));
        }

        [Test] public void TraceAt2()
        {
            // At x 37 the pointer is on axis B, where trace b (1.0) sits at the top, pixel 0.
            Assert.AreEqual(1, doc.TraceAt(new Point(37, 0)));
        }

        [Test] public void TraceAt3()
        {
            // Trace a (0.0) sits at the bottom, pixel 100.
            Assert.AreEqual(0, doc.TraceAt(new Point(37, 100)));
        }

        [Test] public void Interpolate1()
        {
            Point p = new Point(25,25);
            Point a = new Point(12, 0);
            Point b = new Point(37, 0);
            Assert.AreEqual(0, doc.InterpolatedH(p,a,b));
        }

        [Test] public void Interpolate2()
        {
            Point p = new Point(25,25);
            Point a = new Point(20, 0);
            Point b = new Point(30, 100);
            Assert.AreEqual(50, doc.InterpolatedH(p,a,b));
        }

        [Test] public void Vertex()
        {
            // Trace b has value 1.0 on axis B at x 37, the top pixel of 0..100.
            Assert.AreEqual(new Point(37, 0), doc.Vertex(trace, 1));
        }

        [Test] public void MoveAxis()
        {
            doc.MoveAxis(0, -1);
            Assert.AreEqual("BCDA", Names());
            // The moved column takes its new slot's place: trace b's 1.0 on A is at (87, 0).
            Assert.AreEqual(new Point(87, 0), doc.Vertex(trace, 3));
            Assert.AreEqual(new double[] { 0.0, 1.0, 1.0 }, doc.TraceValues(3));
            doc.MoveAxis(3, 0);
            Assert.AreEqual("ABCD", Names());
            doc.MoveAxis(1, 3);
            Assert.AreEqual("ACBD", Names());
        }

        private string Names()
        {
            string names = "";
            foreach (Axis a in doc.Axes)
                names += a.Name;
            return names;
        }

        [Test] public void TracesIn()
        {
            // Pixels 0 to 10 are the values 0.9 to 1 on a right-side-up axis.
            Assert.AreEqual(new int[] { 1 }, doc.TracesIn(new Rectangle(30, 0, 15, 10)));
            Assert.AreEqual(new int[] { 1, 2 }, doc.TracesIn(new Rectangle(0, 0, 40, 10)));
            // Upside down, they are 0 to 0.1.
            doc.Axes[1].Column.RightsideUp = false;
            Assert.AreEqual(new int[] { 0, 2 }, doc.TracesIn(new Rectangle(30, 0, 15, 10)));
            // Right of the last axis, or between two, there is none to cross.
            Assert.AreEqual(new int[0], doc.TracesIn(new Rectangle(90, 0, 9, 100)));
            Assert.AreEqual(new int[0], doc.TracesIn(new Rectangle(40, 0, 15, 100)));
        }

        [Test] public void FitToKeepsTheLeftEdge()
        {
            doc.FitTo(new Rectangle(100, 50, 100, 100));
            Assert.AreEqual(112, doc.Axes[0].H);
            Assert.AreEqual(new Point(137, 50), doc.Vertex(trace, 1));
        }

        [Test] public void AxisAtTheRightEdge()
        {
            // Width 103 over four axes leaves pixels 100 to 102 past the last whole slot.
            doc.FitTo(new Rectangle(0, 0, 103, 100));
            Assert.AreEqual(3, doc.AxisAt(102));
        }

        [Test] public void PointedAt()
        {
            Assert.AreEqual(1, doc.PointedAtAxis(new Point(38, 0)));
        }
    }
}
