// Stand-in for the obfuscator's runtime loader (ResultDetailCtrl's static constructor); it does nothing.
namespace RuntimeSupport
{
	public static class Loader
	{
		public static void Initialize()
		{
		}
	}
}
