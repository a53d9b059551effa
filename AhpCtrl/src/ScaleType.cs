namespace AhpCtrl
{
    /// <summary>
    /// The judgement scale of a matrix (JudgeMatrix.MatrixScaleType); Normal19 is the 1-9 scale.
    /// </summary>
    public enum ScaleType
    {
        None,
        Normal19
    }
}
