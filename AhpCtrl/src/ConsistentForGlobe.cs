/*
 * Holds three read-only doubles from one consistency calculation (a consistency value, CI and RI),
 * set once in the constructor and exposed through getters only.
 */
using MatrixInputCtrls;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace AhpCtrl
{
    public class ConsistentForGlobe
    {
        private double _cVal;
        private double _ciVal;
        private double _RdVal;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConsistentForGlobe(double consistent, double ri, double ci)
        {
            // The parameters come in the order consistent, ri, ci, so callers pass RI before CI.
            _cVal = consistent;
            _RdVal = ri;
            _ciVal = ci;
        }

        public double Consistent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _cVal; }
        }

        public double CI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _ciVal; }
        }

        public double RI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _RdVal; }
        }
    }
}
