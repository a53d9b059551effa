namespace Common
{
    /// <summary>
    /// One missing upper-triangle cell of a judgement matrix, as a dimension of a fill particle:
    /// its position, its candidate value and its speed.
    /// </summary>
    public class ItemLacked
    {
        public int Row;
        public int Col;
        public double Value;
        public double Speed;

        public ItemLacked(int row, int col)
        {
            Row = row;
            Col = col;
        }
    }
}
