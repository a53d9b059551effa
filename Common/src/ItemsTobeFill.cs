/*
 * Pairs a fixed-length array of ItemTobeFill entries with a double Consistence score, and
 * ItemComparer sorts such groups by that score.
 */
using System.Runtime.CompilerServices;

namespace Common
{
	public class ItemsTobeFill
	{

		[MethodImpl(MethodImplOptions.NoInlining)]

		public ItemsTobeFill(uint number)
		{

			// Every slot starts null until assigned through the indexer, and a number of zero
			// gives an empty array.
			val   = new ItemTobeFill[number];
			VarNumber = number;
	

		}
		private ItemTobeFill[] val;

    /// <summary>
    /// The index goes straight to the array, so values outside the range from zero to length minus
    /// one throw IndexOutOfRangeException.
    /// </summary>
    public ItemTobeFill this[int index]
    {
      [MethodImpl(MethodImplOptions.NoInlining)]

      get
      {
        return val[index];
      }

      [MethodImpl(MethodImplOptions.NoInlining)]

      set
      {
        val[index] = value;
      }
    }

    private double consistence;

    public double Consistence
    {
      [MethodImpl(MethodImplOptions.NoInlining)]

      get
      {
        return consistence;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]

      set
      {
        consistence = value;
      }
    }
    private uint VarNumber;
	}
}
