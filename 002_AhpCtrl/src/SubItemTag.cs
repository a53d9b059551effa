namespace AhpCtrl
{
    /// <summary>
    /// The tag of an adjusted cell of a matrix list (ResultDetailCtrl.InsertAMatrixListRow): its value,
    /// its kind, its value before the adjustment and the name of its flag.
    /// </summary>
    public class SubItemTag
    {
        public SubItemTag(string text, string type, string noAdjustedValue, string flag)
        {
            Text = text;
            Type = type;
            NoAdjustedValue = noAdjustedValue;
            Flag = flag;
        }

        public string Text { get; }
        public string Type { get; }
        public string NoAdjustedValue { get; }
        public string Flag { get; }
    }
}
