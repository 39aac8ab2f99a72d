/*
 * Checks that a Trace exposes the values after a tab-separated Row's name: three are counted, and
 * index 1 is the second value.
 */
using System;
using NUnit.Framework;
using Logic;

namespace Representation
{
    [TestFixture] public class TraceTester
    {
        private Row row = new Row("name\t1.0\t2.0\t3.0");

        [Test] public void TestingTesting()
        {
            Assert.AreEqual(0, 0);
        }

        [Test] public void Count()
        {
        	Trace t = new Trace(row);
        	Assert.AreEqual(3, t.Count);
        }
        
		[Test] public void ValueAtIndex()
		{
			Trace t = new Trace(row);
			Assert.AreEqual(2.0,  t.ValueAtIndex(1));
		}
    }
}
