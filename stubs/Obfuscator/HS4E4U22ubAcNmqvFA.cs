// Stand-in for an obfuscator runtime initialiser; it does nothing.
namespace a9oabLbLC7klRD4dTq
{
	public static class HS4E4U22ubAcNmqvFA
	{
		public static void K2TweHGzcb8Ox()
		{
		}
	}
}
