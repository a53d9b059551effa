/*
 * Pairs a shape identifier with a numeric weight in one mutable object. The constructor sets both
 * values, and each property then reads or replaces its value on its own. Nothing here checks the
 * range or sign of the weight or relates it to other pairs.
 */
using MatrixInputCtrls;
using System.Runtime.CompilerServices;

namespace AhpCtrl.CalRelative
{
    public class ShapeIDWeightPair
    {
        private long _shapeID;
        private double _weight;

        public long ShapeID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _shapeID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _shapeID = value; }
        }

        public double Weight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _weight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _weight = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeIDWeightPair(long shapeID, double weight)
        {
            _shapeID = shapeID;
            _weight = weight;
        }
    }
}
