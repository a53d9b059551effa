/*
 * Holds an unsigned row and column pair together with a double value, each exposed as a read-write
 * property that stores its input unchecked.
 */
using System.Runtime.CompilerServices;

namespace Common
{
	public class ItemTobeFill
	{

		[MethodImpl(MethodImplOptions.NoInlining)]

		public ItemTobeFill()
		{
			// All three fields are set to zero here, matching their default values.
			row = 0;
			col = 0;
			val = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public ItemTobeFill(uint row,uint col,double val)		
		{
			// The parameter names shadow the fields, so the this qualifier is needed to assign the
			// fields rather than the arguments.
			this.row = row;
			this.col = col;
			this.val = val;
		}
  
  
		private uint row;
		private uint col;
		private double val;

    public uint Row
    {
      [MethodImpl(MethodImplOptions.NoInlining)]

      get
      {
        return row;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]

      set
      {
        row = value;
      }
    }

    public uint Col
    {
      [MethodImpl(MethodImplOptions.NoInlining)]

      get
      {
        return col;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]

      set
      {
        col = value;
      }
    }

    public double Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]

      get
      {
        return val;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]

      set
      {
        val = value;
      }
    }
	}
}
