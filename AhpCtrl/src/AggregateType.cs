namespace AhpCtrl
{
    /// <summary>
    /// How the chosen experts are joined in a group calculation: no aggregation, or the weighted
    /// geometric or arithmetic mean of their judgement matrices or of their final results.
    /// </summary>
    public enum AggregateType
    {
        None,
        MatrixAggregateGeo,
        MatrixAggregateAri,
        ResultAggregateGeo,
        ResultAggregateAri
    }
}
