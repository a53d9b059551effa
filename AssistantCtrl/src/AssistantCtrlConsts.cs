using System.Drawing;
using System.Threading;

namespace AssistantCtrl
{
    /// <summary>
    /// Colours given out by index (modulo ColorList.Length) to experts, bars and curves.
    /// </summary>
    public class AssistantCtrlConsts
    {
        public readonly Color[] ColorList =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.Goldenrod, Color.MediumOrchid,
            Color.DarkCyan, Color.Crimson, Color.SaddleBrown, Color.SlateGray, Color.DeepPink
        };

        /// <summary>The Chinese text under zh-CN, the English one otherwise, as MatrixScalarDetail does.</summary>
        internal static string Pick(string chinese, string english)
        {
            return Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn" ? chinese : english;
        }
    }
}
