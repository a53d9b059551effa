namespace Common
{
    /// <summary>
    /// How ZRandom.DoubleRandGauss draws a normal value.
    /// </summary>
    public enum GaussType
    {
        StatSample,
        BoxMuller
    }
}
