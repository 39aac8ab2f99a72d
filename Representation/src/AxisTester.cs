using NUnit.Framework;

using Logic;

namespace Representation
{
    [TestFixture] public class AxisTester
    {
        /// <summary>
        /// fred and derf share a name and 0..1 range and differ only in orientation, so Pixel2,
        /// Pixel3, Value2 and Value3 show the flip: right side up, fred has its high end at pixel 0
        /// and puts 0.2 at 80; upside down, derf puts 0.8 there.
        /// </summary>
        private Axis fred = Make("fred",    0, 1, 0, 100, true);
        private Axis derf = Make("fred",    0, 1, 0, 100, false);
        /// <summary>
        /// fred3 spans 0..3 over the same 100 pixels, so 1.5 lands at 50 and checks scaling by High
        /// - Low.
        /// </summary>
        private Axis fred3 = Make("fred",   0, 3, 0, 100, true);
        /// <summary>
        /// ethel starts at 1, checking that Low is subtracted: 1.5 maps to pixel 50.
        /// </summary>
        private Axis ethel = Make("ethel",  1, 2, 0, 100, true);

        private static Axis Make(string name, double low, double high, int lowPixel, int highPixel, bool rightsideUp)
        {
        	Column a = new Column(0, name, low, high, rightsideUp);
            return new Axis(a, lowPixel, highPixel, 0);
        }


        [Test] public void TestingTesting()
        {
            Assert.AreEqual(0, 0);
        }

        [Test] public void Constructor2()
        {
            Assert.AreEqual("fred", fred.Name);
        }

        [Test] public void Pixel1()
        {
            Assert.AreEqual(50, fred.Pixel(0.5));
        }

        [Test] public void Pixel2()
        {
            Assert.AreEqual(80, fred.Pixel(0.2));
        }

        [Test] public void Pixel3()
        {
            Assert.AreEqual(80, derf.Pixel(0.8));
        }

        [Test] public void Value1()
        {
           // Value returns a double computed from an integer pixel, so the comparison allows 0.01
           // tolerance.
           Assert.AreEqual(0.5, fred.Value(50), 0.01);
        }

        [Test] public void Value2()
        {
           Assert.AreEqual(0.8, fred.Value(20), 0.01);
        }

        [Test] public void Value3()
        {
            Assert.AreEqual(0.2, derf.Value(20), 0.01);
        }

        [Test] public void Value4()
        {
            Assert.AreEqual(1.5, fred3.Value(50), 0.01);
        }

        [Test] public void Pixel4()
        {
            Assert.AreEqual(50, fred3.Pixel(1.5));
        }

        [Test] public void Pixel5()
        {
            Assert.AreEqual(50, ethel.Pixel(1.5));
        }

        [Test] public void Value5()
        {
            Assert.AreEqual(1.5, ethel.Value(50), 0.01);
        }
    }
}
