using System.Threading;

namespace AhpCtrl
{
    /// <summary>
    /// The language the program shows its texts in: Chinese under the zh-CN UI culture, else English.
    /// </summary>
    public static class Surface
    {
        public static LaguageViewType Lang
        {
            get { return Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn" ? LaguageViewType.Chinese : LaguageViewType.English; }
        }
    }
}
