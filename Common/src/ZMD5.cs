namespace Common
{
    /// <summary>
    /// The key of the machine code; the secret was left out of the tree and stays a placeholder.
    /// </summary>
    public static class ZMD5
    {
        public static string CAL_Key_ZZ = "CAL_KEY_ZZ_PLACEHOLDER";
    }
}
