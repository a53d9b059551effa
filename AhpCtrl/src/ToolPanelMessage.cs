namespace AhpCtrl
{
    /// <summary>
    /// The commands of the canvas tool panel (FormToolsPanel2), broadcast through EventAgency.
    /// </summary>
    public enum ToolPanelMessage
    {
        ConnectionAllSelectedItemToAItems,
        DeleteAllSelectedItems,
        CopySelectedItems,
        CutSelectedItems
    }
}
