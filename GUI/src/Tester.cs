/*
 * Holds one placeholder NUnit test that checks nothing about the GUI.
 */
using NUnit.Framework;

namespace GUI {
    [TestFixture]
    public class Tester {
        [Test] public void
        TestingTesting() {
            Assert.AreEqual(0, 0);
        }
    }
}
