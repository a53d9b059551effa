// Stand-in for an obfuscator module initialiser; it does nothing.
namespace zUx4F8oWaoKKW1l5fD
{
	public static class CatK3ewObm2r6BLySE
	{
		public static void kLjw4iIsCLsZtxc4lksN0j()
		{
		}
	}
}
