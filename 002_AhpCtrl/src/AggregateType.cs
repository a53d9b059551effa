namespace AhpCtrl
{
    /// <summary>
    /// How a group decision joins its experts: none, their matrices (geometric or arithmetic mean)
    /// or their results.
    /// </summary>
    public enum AggregateType
    {
        None,
        MatrixAggregateGeo,
        MatrixAggregateAri,
        ResultAggregateGeo
    }
}
