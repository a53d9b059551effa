/*
 * Holds one shared double constant, MaxDistance, fixed at 300.
 */
namespace AhpCtrl
{
    public class ToolsPanelPara
    {
        public const double MaxDistance = 300;
    }
}
