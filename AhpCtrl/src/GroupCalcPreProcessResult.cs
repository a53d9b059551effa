namespace AhpCtrl
{
    /// <summary>
    /// The choice of FormDataProcessBeforeGroupCalc: which fill of missing judgements and whether
    /// the adjustment of inconsistent matrices go before the group calculation (Failed: none).
    /// </summary>
    public enum GroupCalcPreProcessResult
    {
        Failed,
        SelfFillOnly,
        GlobalFillOnly,
        AdjustMatrixOnly,
        SelfFillAndAdjustMatrix,
        GlobalFillAndAdjustMatrix
    }
}
