namespace AhpCtrl
{
    /// <summary>
    /// The state of one stage of FormDataProcessBeforeGroupCalc: nothing to do, a box to tick, or
    /// data that cannot go on.
    /// </summary>
    public enum GroupCalcPreProcessCondition
    {
        ToCheck,
        Continue,
        Failed
    }
}
