// Stand-in for an obfuscator runtime initialiser; it does nothing.
namespace fDDvfcaRNi3rDaCLVD
{
	public static class shY6UdTXwB0uyQfJ4c
	{
		public static void kLjw4iIsCLsZtxc4lksN0j()
		{
		}
	}
}
