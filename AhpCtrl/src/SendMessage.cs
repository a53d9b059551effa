namespace AhpCtrl
{
    /// <summary>
    /// The handler of EventAgency.sendEvent: one command of the tool panel.
    /// </summary>
    public delegate void SendMessage(ToolPanelMessage msgType);
}
