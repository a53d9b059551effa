/*
 * Converts text into scale steps, where 1..9 are whole steps and -2..-9 stand for the reciprocals
 * 1/2..1/9. One path rounds a numeric ratio to its nearest step. The other splits a text into
 * three semicolon-separated tokens and maps each one through its own dictionary, which is built on
 * first use from the shared token list.
 */
using System.Collections.Generic;

namespace MatrixInputCtrls
{
	public partial class MatrixInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Keys of the scale tokens, in scale order: 1..9, then the reciprocals 1/2..1/9.
		/// </summary>
		private static readonly int[] ScaleTokenIds =
		{
			3042, 3464, 3470, 3476, 3482, 3488, 3494, 3500, 3506,
			3512, 3522, 3532, 3542, 3552, 3562, 3572, 3582
		};

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int GetScaleStep(string text)
		{
			// Cutoffs lie between neighbouring step values. For example, 0.3 fails 0.41 but passes
			// 0.29, so it returns -3 (1/3), and 1.2 passes 0.75, so it returns 1.
			double ratio = ParseDouble(TrimString(text));
			if (ratio >= 8.5) return 9;
			if (ratio >= 7.5) return 8;
			if (ratio >= 6.5) return 7;
			if (ratio >= 5.5) return 6;
			if (ratio >= 4.5) return 5;
			if (ratio >= 3.5) return 4;
			if (ratio >= 2.5) return 3;
			if (ratio >= 1.5) return 2;
			if (ratio >= 0.75) return 1;
			if (ratio >= 0.41) return -2;
			if (ratio >= 0.29) return -3;
			if (ratio >= 0.225) return -4;
			if (ratio >= 0.19) return -5;
			if (ratio >= 0.155) return -6;
			if (ratio >= 0.133) return -7;
			if (ratio >= 0.118) return -8;
			// This is always true once the checks above fail, so the final return is reached only
			// if ratio is NaN.
			if (ratio < 0.118) return -9;
			return 1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int ParseSegments(string text, out int lower, out int middle, out int upper)
		{
			// A text equal to this marker sets all three outputs to -1 and returns -1. Any other
			// text that parses returns 0.
			if (AreStringsEqual(text, Messages.StringTable.anPj37XXeu(3048)))
			{
				lower = -1;
				middle = -1;
				upper = -1;
				return -1;
			}

			int start = 0;
			int end = IndexOfChar(text, ';');
			// Both separators are required. The third token takes everything after the second
			// separator, so any further semicolons stay inside it.
			if (end == -1)
			{
				throw new System.Exception(Messages.StringTable.anPj37XXeu(3350));
			}
			string first = (string)SubstringRange(text, start, end - start);

			start = end + 1;
			end = IndexOfCharFrom(text, ';', start);
			if (end == -1)
			{
				throw new System.Exception(Messages.StringTable.anPj37XXeu(3350));
			}
			string second = (string)SubstringRange(text, start, end - start);
			string third = (string)SubstringFrom(text, end + 1);

			// Each dictionary is passed by ref, so the first call stores the index it builds in
			// that field for later calls.
			lower = ToScaleStep(first, ref LookupTables.CodeIndex);
			middle = ToScaleStep(second, ref LookupTables.NameIndex);
			upper = ToScaleStep(third, ref LookupTables.KeyIndex);
			return 0;
		}

		private static int ToScaleStep(string token, ref Dictionary<string, int> index)
		{
			if (token == null)
			{
				return 1;
			}
			if (index == null)
			{
				index = CreateScaleIndex();
			}
			int position;
			if (!index.TryGetValue(token, out position))
			{
				return 1;
			}
			// Positions 0..8 become 1..9, and reciprocal positions 9..16 become -2..-9. For
			// example, position 10 gives 7 - 10 = -3. Null or unknown tokens fall back to 1.
			return position <= 8 ? position + 1 : 7 - position;
		}

		private static Dictionary<string, int> CreateScaleIndex()
		{
			Dictionary<string, int> index = new Dictionary<string, int>(ScaleTokenIds.Length);
			for (int i = 0; i < ScaleTokenIds.Length; i++)
			{
				// Add throws if two ids resolve to the same text.
				index.Add(Messages.StringTable.anPj37XXeu(ScaleTokenIds[i]), i);
			}
			return index;
		}
	}
}
