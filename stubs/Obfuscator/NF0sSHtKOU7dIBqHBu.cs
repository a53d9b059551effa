// Stand-in for the obfuscator's hidden-string lookup of the licence code. It decodes nothing: every
// key gives the placeholder "s" + key.
namespace uTULHU7yPPtTPTgEiR
{
	public static class NF0sSHtKOU7dIBqHBu
	{
		public static string u0B9TZ917A(int key)
		{
			return "s" + key;
		}
	}
}
