// Stand-in for an obfuscator module initialiser; it does nothing.
namespace PIp3ZHfsEnllQkWYvv
{
	public static class cgsDXTrfLjybqms5qc
	{
		public static void xsX35Z0zcd9h9()
		{
		}
	}
}
