namespace Common
{
	public partial class ZNoFreeLicense
	{
		// The obfuscator's constructor hook; it does nothing.
		internal static void OHgprNcl7y0Re9AV4aG(object o)
		{
		}
	}
}
