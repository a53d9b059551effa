namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// How a judgement matrix was adjusted (JudgeMatrix.AdjustAlgorithm).
    /// </summary>
    public enum MatrixAdjustAlgorithm
    {
        None
    }
}
