/*
 * Holds a classification text with a points range and sorts such entries by their upper bound.
 */
using System;
using System.Collections;

namespace MMTestCreator
{
    public class TestClassif
    {
        public int id = -1;
        public string text = "";
        public int PointsFrom = -1;
        public int PointsTo = -1;

        public TestClassif()
        {
        }
    }

    public class TestClassificationComparer : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
            TestClassif tq = (TestClassif)x;
            TestClassif ty = (TestClassif)y;

            // Sorts descending by PointsTo: with x at 10 and y at 20 the result is 10, so x sorts
            // after y.
            return ty.PointsTo - tq.PointsTo;
        }  
    }
}
