/*
 * Orders ItemsTobeFill objects by ascending Consistence for non-generic sorts that take an
 * IComparer.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace Common
{
	public class ItemComparer : IComparer
	{

		[MethodImpl(MethodImplOptions.NoInlining)]

		public ItemComparer()
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public int Compare(object x, object y)
		{
			// Each argument is cast to ItemsTobeFill, so another type throws InvalidCastException
			// and a null throws NullReferenceException.
			if (((ItemsTobeFill)x).Consistence < ((ItemsTobeFill)y).Consistence)
				return -1;
			else if (((ItemsTobeFill)x).Consistence == ((ItemsTobeFill)y).Consistence)
				return 0;
			else 
				return 1;
		}
	}
}
