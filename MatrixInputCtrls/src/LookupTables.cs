using System.Collections.Generic;

namespace MatrixInputCtrls
{
	/// <summary>
	/// The scale-label indexes of MatrixInput, shared by every instance: each is built on first use by
	/// ParseStatusCode (PathIndex) or ParseSegments (CodeIndex, NameIndex, KeyIndex).
	/// </summary>
	internal static class LookupTables
	{
		internal static Dictionary<string, int> PathIndex;
		internal static Dictionary<string, int> CodeIndex;
		internal static Dictionary<string, int> NameIndex;
		internal static Dictionary<string, int> KeyIndex;
	}
}
