/*
 * Supplies localized message text for the outcomes of a model check, as static read-only
 * properties. Each getter reads the current thread's UI culture name, lowercases it, and returns
 * Simplified Chinese text when the name equals "zh-cn" and English text otherwise.
 * PreNumberOfChildItemMoreThanXWarning is the only property that also has a "zh-tw" branch.
 * Nothing is cached, so each read reflects the calling thread's culture at that moment, and the
 * properties can be read in any order.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
    public class ModelCheckFailedMsg
    {
        /// <summary>
        /// The limit of three exists only inside these two strings. The getter checks no counts, so
        /// if the limit changes, both language variants must be edited together.
        /// </summary>
        public static String LessShapes
        {
            get
            {
                // Every branch below overwrites this initial empty value, so the property never
                // returns an empty string.
                String strReturnDefault = "";
                // Lowercasing lets the name "zh-CN" compare equal to "zh-cn". The comparison is an
                // exact match on the whole name, so a neutral "zh" or "zh-SG" culture gets the
                // English text.
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：组件数量少于三个！";
                }
                else
                {
                    strReturnDefault = "Error: number of shapes is less than 3.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Like the shape message, the threshold of two is part of the text only; the getter
        /// performs no check.
        /// </summary>
        public static String LessConnections
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：连接数量少于两个！";
                }
                else
                {
                    strReturnDefault = "Error: number of connections is less than 2.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// In the English text the layers are named top, middle and bottom. The next two properties
        /// follow the same naming.
        /// </summary>
        public static String TopItemLessThan1
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：第一层组件数量小于1！";
                }
                else
                {
                    strReturnDefault = "Error: number of top items is less than 1.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// The limit of one appears only in the message text, for both languages.
        /// </summary>
        public static String BottomItemLessThan1
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：第三层组件数量小于1！";
                }
                else
                {
                    strReturnDefault = "Error: number of bottom items is less than 1.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// The middle layer's minimum here is two, not the one used for the top and bottom layers.
        /// </summary>
        public static String MidItemLessThan2
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：第二层组件数量小于2！";
                }
                else
                {
                    strReturnDefault = "Error: number of middle items is less than 2.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Four connectivity messages follow, and each names a direction. This one and the next
        /// cover bottom-to-middle and middle-to-bottom links. The later pair cover influence
        /// between top and middle.
        /// </summary>
        public static String NotAllBottomItemConnected
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：并非所有第三层组件连接至第二层组件！";
                }
                else
                {
                    strReturnDefault = "Error: not all bottom items are connected to middle items.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// The English wording is the reverse of the previous property: here the middle items lack
        /// links to bottom items.
        /// </summary>
        public static String NotAllMidItemConnectedBottom
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：并非所有第二层组件连接至第三层组件！";
                }
                else
                {
                    strReturnDefault = "Error: not all middle items are connected to bottom items.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Reports middle items that receive no influence from top items. The next property covers
        /// the opposite case.
        /// </summary>
        public static String NotAllMidItemConnectedTop
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：并非所有第二层组件受第一层组件影响！";
                }
                else
                {
                    strReturnDefault = "Error: not all middle items are influenced by top items.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Reports top items that exert no influence on any middle item.
        /// </summary>
        public static String NotAllTopItemConnected
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "错误：并非所有第一层组件对第二层组件产生影响！";
                }
                else
                {
                    strReturnDefault = "Error: not all top items have influence on middle items.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Unlike the other errors, this text names no model rule. It asks the user to redraw the
        /// model or seek support, so it serves as a generic failure message.
        /// </summary>
        public static String DisorderedLay
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "程序生成错误，请重新绘制模型，或者联系客服！";
                }
                else
                {
                    strReturnDefault = "Program failed, please draw model again, or contact technical support.";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Success text, even though the class groups it with failure messages.
        /// </summary>
        public static String ModelOk
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "模型正确";
                }
                else
                {
                    strReturnDefault = "Model is OK";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// The maximum of nine middle-layer items lives only in these strings.
        /// </summary>
        public static String TooManyMidLayItems
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "最大第二层组件数量应为9，请删除部分第二层组件！";
                }
                else
                {
                    strReturnDefault = "Max number of items in mid lay is 9. Please delete some items!";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Caps the hierarchy at three levels, in text only.
        /// </summary>
        public static String TooManyMidLay
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "允许存在的最多层级数量为3";
                }
                else
                {
                    strReturnDefault = "Maximum of levels is 3";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// States a per-level maximum of ten elements. This is a separate figure from the nine-item
        /// middle-layer limit above.
        /// </summary>
        public static String TooManyChild
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    strReturnDefault = "允许一个层级的最多元素数量为10";
                }
                else
                {
                    strReturnDefault = "Maximum of elements of a level is 10";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Prefix half of a two-part message. The English text ends in a space and the Chinese
        /// texts end in a comma, so whatever is appended follows on directly.
        /// </summary>
        public static String PreNumberOfChildItemMoreThanXWarning
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    // The two Chinese branches test distinct culture names, so their order does
                    // not change the result.
                    strReturnDefault = "根据汉字专用元素拆分表，";
                }
                else if (strCurCulture == "zh-tw")
                {
                    // A Traditional Chinese variant, reached only when the lowercased name is
                    // exactly "zh-tw".
                    strReturnDefault = "根據漢字專用元素拆分表，";
                }
                else
                {
                    strReturnDefault = "According to the divided Chinese characters textbook, ";
                }

                return strReturnDefault;
            }
        }

        /// <summary>
        /// Suffix half of the message whose prefix is above. The English text starts in lowercase
        /// so that it can continue a sentence begun by earlier text.
        /// </summary>
        public static String SufNumberOfChildItemMoreThanXWarning
        {
            get
            {
                String strReturnDefault = "";
                String strCurCulture = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

                if (strCurCulture == "zh-cn")
                {
                    // Returned only for "zh-cn". Every other culture name takes the English branch
                    // below.
                    strReturnDefault = "推荐汉字元素数量至少在以上.";
                }
                else
                {
                    strReturnDefault = "recommend the quantities of Chinese character elements should be larger.";
                }

                return strReturnDefault;
            }
        }
    }
}
