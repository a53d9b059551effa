namespace AssistantCtrl
{
    /// <summary>
    /// One element of a ranking (JudgeMatrixs.FinalResults): its shape, its name and its weight.
    /// </summary>
    public class ResultItem
    {
        public ResultItem(long shapeID, double value)
        {
            ShapeID = shapeID;
            Value = value;
            Text = "";
        }

        public long ShapeID { get; set; }
        public string Text { get; set; }
        public double Value { get; set; }
    }
}
