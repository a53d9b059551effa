/*
 * Supplies localized texts for matrix-check failures and the related auto-fill and adjustment
 * prompts, each as a static read-only property. Every getter reads the current thread's UI culture
 * name, lowercases it, and compares it with two culture names fetched from the same string lookup
 * under keys 310 and 224. A match picks that culture's text, and anything else falls through to a
 * default. Nothing is cached, so the text follows the culture of whichever thread reads the
 * property at that moment.
 */
using System;
using System.Threading;

namespace AhpCtrl
{
    public class MatrixCheckFaildMsg
    {
             
        /// <summary>
        /// The key-310 culture and the fallback both map to key 25564, so any unrecognized culture
        /// receives the same text as that culture.
        /// </summary>
        public static string ZeroValueInMatrix
        {
            //矩阵中存在0值
            get 
            {
                // The name is read on every call, so changing CurrentUICulture on the thread
                // between reads changes which text the next read returns.
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25564);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25638);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25564);

                }
            }
        }

        /// <summary>
        /// Unlike the other properties here, the fallback uses key 25962, distinct from key 25682
        /// used for the first culture. An unmatched culture therefore gets a third text rather than
        /// the first culture's.
        /// </summary>
        public static string OrderConsistenceCheckFailed
        {
            //判断矩阵间的一致性检验不通过
            get
            {                
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25682);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25894);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(25962);

                }
            }
        }

        /// <summary>
        /// Same three-way selection as the others: key 26176 serves both the first culture and any
        /// unmatched culture, and key 26454 serves the second.
        /// </summary>
        public static string ScaleOfValueLackCannotAutoFill
        {
            //指标值数量偏少
            //指标值数量偏少
            get
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26176);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26454);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26176);
                }
            }
        }

        /// <summary>
        /// Key 26536 covers the first culture and the fallback. Key 26704 is returned only when the
        /// lowercased name equals the second looked-up culture name.
        /// </summary>
        public static string ScaleOfValueLackNeedAutoFill
        {
            //指标值不完整

            //指标值不完整
            get
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26536);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26704);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26536);
                }
            }
        }


        //如缺少矩阵值是否进行自动填补
        //如缺少矩阵值是否进行自动填补
        public static string IfLackMatrixAdjust
        {
            // Key 26758 is shared by the first-culture branch and the default branch, and key
            // 26846 is the second culture's text.
            get
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26758);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26846);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26758);
                }
            }
        }


        /// <summary>
        /// Key 26880 serves the first culture and the fallback, and key 26972 serves the second
        /// culture.
        /// </summary>
        public static string IfGenerateLackMatrix
        {
            ///<summary>
            /// 数据不满足计算要求，系统可以通过相似矩阵内插的方法填补相关数据以完成计算正确
            /// 是否采纳这种方法修正，继续计算？
            ///</summary>
            ///<summary>
            /// 数据不满足计算要求，系统可以通过相似矩阵内插的方法填补相关数据以完成计算正确
            /// 是否采纳这种方法修正，继续计算？
            ///</summary>
            get
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26880);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26972);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(26880);
                }
            }
        }


        /// <summary>
        /// Key 27008 is returned for the first culture and for every culture that matches neither
        /// looked-up name, and key 27120 only for the second. The comparison is exact string
        /// equality, so a related but differently named culture, such as a neutral culture versus a
        /// specific one, falls to the default.
        /// </summary>
        public static string MatrixNotConsistent
        {
            ///<summary>
            /// 判断矩阵没有通过一致性检验，系统自动生成扰动后的矩阵，修正后矩阵的一致性达到0.0585。
            ///点击是继续计算，按否终止计算。
            ///</summary>
            ///<summary>
            /// 判断矩阵没有通过一致性检验，系统自动生成扰动后的矩阵，修正后矩阵的一致性达到0.0585。
            ///点击是继续计算，按否终止计算。
            ///</summary>
            get
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();
                if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(310))
			{
				return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27008);
			}
                else if (cultureName == OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(224))
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27120);
                }
                else
                {
                    return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(27008);
                }
            }
        }

    }
}
