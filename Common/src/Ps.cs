using System.Drawing;

namespace Common
{
    /// <summary>
    /// The resources of Common; the loading picture of the progress toast is a blank placeholder.
    /// </summary>
    public class Ps
    {
        public static readonly Ps Default = new Ps();

        public Image images_16x16_loadinggif = new Bitmap(16, 16);
    }
}
