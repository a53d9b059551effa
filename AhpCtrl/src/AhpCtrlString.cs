namespace AhpCtrl
{
    /// <summary>
    /// The culture names ConnectionFailedMsg compares the lower-cased UI culture name with.
    /// </summary>
    public class ConstManager
    {
        public const string CHINESE = "zh-cn";
        public const string ENGLISH = "en-us";
    }

    /// <summary>
    /// The texts of ConnectionFailedMsg: a link runs from an upper element's bottom connector to a
    /// lower element's top connector.
    /// </summary>
    public class AhpCtrlString
    {
        public const string EngStr6 = "The goal cannot be placed under another element!";
        public const string EngStr7 = "No element can be placed under an alternative!";
        public const string EngStr8 = "A link cannot end at the top of an element from below!";
        public const string EngStr9 = "A link cannot start at the bottom of an element upwards!";
        public const string EngStr10 = "These two elements are already linked!";

        public const string JpStr10 = "目标不能连接在其他元素之下！";
        public const string JpStr11 = "方案之下不能再连接元素！";
        public const string JpStr12 = "连线不能从下方连到元素的上端！";
        public const string JpStr13 = "连线不能从元素的下端连向上方！";
        public const string JpStr14 = "这两个元素之间已有连线！";
    }
}
