/*
 * Carries the outcome of a check: a message, a hash code or shape identifier, and flags for too
 * many child items, a matrix lacking items but able to continue, and an inconsistent matrix. Each
 * constructor fills only its own subset of fields, and the rest keep their type defaults. So which
 * flags mean anything depends on the constructor used.
 */
using System;
using System.Runtime.CompilerServices;

namespace AhpCtrl
{
    public class CheckError
    {
        private string _msg;
        private int _hashCode;
        private long _shapeID;
        private bool _noEnoughParentItems;
        private bool _notConsistent;
        private bool _lessItemsButCanContinue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CheckError()
        {
            // A hash code of -1 with an empty message marks a blank error, whereas the shape-based
            // constructor leaves the hash code at 0.
            _hashCode = -1;
            _msg = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CheckError(string msg, int hash)
        {
            _msg = msg;
            _hashCode = hash;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CheckError(string msg, long shapeID,
            bool lackItemsButCanContinue, bool notConsistent)
        {
            // No hash code is set here, so for errors built this way HashCode reads 0 and
            // TooManyChildItems reads false.
            _msg = msg;
            _shapeID = shapeID;
            _lessItemsButCanContinue = lackItemsButCanContinue;
            _notConsistent = notConsistent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CheckError(string msg, bool tooManyChildItems, int hash)
        {
            _msg = msg;
            // The argument goes into the field behind TooManyChildItems, which has no setter, so
            // this constructor is the only way to set that flag.
            _noEnoughParentItems = tooManyChildItems;
            _hashCode = hash;
        }

        public bool TooManyChildItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _noEnoughParentItems; }
        }

        public bool MatrixLackItemButCanContinue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _lessItemsButCanContinue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _lessItemsButCanContinue = value; }
        }

        public bool MatrixNotConsistent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _notConsistent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _notConsistent = value; }
        }

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _msg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    // A null assignment is ignored and the previous message is kept; the
                    // constructors store their message argument without this check.
                    if (value != null)
                    {
                        _msg = value;
                    }
                }
        }

        public int HashCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _hashCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _hashCode = value; }
        }

        public long ShapeID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _shapeID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                set { _shapeID = value; }
        }
    }
}
