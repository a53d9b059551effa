// Stand-in for the hidden-string lookup Common.Des of the obfuscated licence code. It decodes nothing:
// every key gives the placeholder "s" + key.
namespace Common
{
	public static class Des
	{
		public static string Decrypt(int key)
		{
			return "s" + key;
		}
	}
}
