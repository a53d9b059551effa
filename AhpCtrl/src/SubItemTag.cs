namespace AhpCtrl
{
    /// <summary>
    /// The tag of an adjusted cell of a matrix list (ResultDetailCtrl.InsertAMatrixListRow): its value,
    /// its kind, its value before the adjustment and the name of its flag; nothing reads them back.
    /// </summary>
    public class SubItemTag
    {
        public SubItemTag(string text, string type, string noAdjustedValue, string flag)
        {
        }
    }
}
