/*
 * Relays a tool panel message to every handler subscribed to sendEvent.
 */
namespace AhpCtrl
{
    public static partial class EventAgency
    {
        public static event SendMessage sendEvent;

        public static void DoSendMessage(ToolPanelMessage msgType)
        {
            sendEvent(msgType);
        }
    }
}
