// Stand-in for the obfuscator's hidden-string table of ResultDetailCtrl's document export. It decodes
// nothing: every key gives the placeholder "s" + key.
namespace AhpCtrl
{
	public static class StringResources
	{
		public static string Get(int key)
		{
			return "s" + key;
		}
	}
}
