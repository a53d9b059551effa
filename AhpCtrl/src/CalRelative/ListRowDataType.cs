namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// The kind of a row (and group) of the result lists: the exports choose groups by it.
    /// </summary>
    public enum ListRowDataType
    {
        TopItem,
        MiddleItem,
        BottomItem,
        Matrix,
        Value
    }
}
