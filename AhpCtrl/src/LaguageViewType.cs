namespace AhpCtrl
{
    /// <summary>
    /// The languages of the program's texts (Surface.Lang).
    /// </summary>
    public enum LaguageViewType
    {
        English,
        Chinese
    }
}
