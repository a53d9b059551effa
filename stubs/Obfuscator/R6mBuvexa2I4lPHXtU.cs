// Stand-in for the obfuscator's hidden-string lookup. It decodes nothing: every key gives the same
// placeholder made only from the key ("s" + key, a valid XML name), and every bool check gives false.
namespace OlVyAav8UAXyst5u8Z
{
	public static class R6mBuvexa2I4lPHXtU
	{
		public static string XHubtwtPYa(int key)
		{
			return "s" + key;
		}

		public static bool RFWbj6d3X1(int key)
		{
			return false;
		}
	}
}
