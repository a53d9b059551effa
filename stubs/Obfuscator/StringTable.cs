// Stand-in for the obfuscator's hidden-string table of MatrixInput. It decodes nothing: every key gives
// the placeholder "s" + key, under each of its names, and every flag check gives false.
namespace Messages
{
	public static class StringTable
	{
		public static string Get(int key)
		{
			return "s" + key;
		}

		public static string GetString(int key)
		{
			return "s" + key;
		}

		public static string anPj37XXeu(int key)
		{
			return "s" + key;
		}

		public static bool CheckFlag(int key)
		{
			return false;
		}
	}
}
