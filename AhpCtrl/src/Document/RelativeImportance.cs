/*
 * Holds one pairwise judgement between the shapes numbered ShapeID1 and ShapeID2. The judgement is
 * kept as an integer with lower and upper bounds, as the same three values in user-entered text,
 * and as a separate unordered-record string. The integer properties throw on values outside -9 to
 * 9, while the text properties and flags store whatever they are given. The full constructor fills
 * the ids, the integers, one text value and the flags in one call. The three-argument constructor
 * sets only the ids and the unordered record, leaving every other field at its default.
 */
using System;

namespace AhpCtrl.Document
{
    /// <summary>
    /// 两子因素的相对重要度
    /// </summary>
    public class RelativeImportance
    {
        /// <summary>
        /// 子因素1的编号
        /// </summary>
        public long ShapeID1;

        /// <summary>
        /// 子因素2的编号
        /// </summary>
        public long ShapeID2;

        /// <summary>
        /// 两子因素的相对重要度值(直接的单值) 1表示1:1, 其他正数表示分子比分母,
        /// 负数表示分母比分子， 
        /// </summary>
        private int relative = -1;
        /// <summary>
        /// The lower and upper bounds of the judgement start at -1, like relative, until a
        /// constructor or setter replaces them.
        /// </summary>
        private int lowerRelative = -1;
        private int upperRelative = -1;

        /// <summary>
        /// 是否为不是通过计算得到的、只是用户直接输入的单值
        /// </summary>
        private bool isDirectValue;

        /// <summary>
        /// User-entered text for the three values, each starting as "1"; no code in this class
        /// converts between these strings and the integer fields.
        /// </summary>
        private string relativeValueDirect = "1";
        private string lowerRelativeValueDirect = "1";
        private string upperRelativeValueDirect = "1";

        /// <summary>
        /// 关系是否固定,只读
        /// </summary>
        private bool isReadonly;
        /// <summary>
        /// The flag is only stored; no setter in this class checks it before changing a value.
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return isReadonly;
            }
            set
            {
                isReadonly=value;
            }
        }

        public RelativeImportance()
        {
        }

        /// <summary>
        /// Assigns the backing fields directly, so the -9 to 9 check in the Relative, LowerRelative
        /// and UpperRelative setters is not applied to values passed here.
        /// </summary>
        public RelativeImportance(long id1, long id2, int relative,
            bool isDirectValue = false, string relativeValueDirect = "1",
            int lowerRelative = -1, int upperRelative = -1, bool isReadonly = false)
        {
            this.ShapeID1 = id1;
            this.ShapeID2 = id2;
            this.relative = relative;
            this.lowerRelative = lowerRelative;
            this.upperRelative = upperRelative;
            this.isDirectValue = isDirectValue;
            this.relativeValueDirect = relativeValueDirect;
            this.isReadonly = isReadonly;
        }

        /// <summary>
        /// 无序记录的构造函数
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        /// <param name="relativeNoType"></param>
        public RelativeImportance(long id1, long id2, string relativeNoType)
        {
            this.ShapeID1 = id1;
            this.ShapeID2 = id2;
            this.RelativeNoType = relativeNoType;
        }

        public int Relative
        {
            set
            {
                // Both ends are inclusive and 0 also passes. For example, setting 9 or -9 stores
                // the value, while 10 or -10 throws a plain Exception and leaves the previous
                // value unchanged.
                if (value <= 9 && value >= -9)
                {
                    relative = value;
                }
                else
                {
                    throw new Exception("Relative越界");
                }
            }
            get
            {
                return relative;
            }
        }
        public int LowerRelative
        {
            set
            {
                // Uses the same inclusive -9 to 9 range and the same exception message as
                // Relative.
                if (value <= 9 && value >= -9)
                {
                    lowerRelative = value;
                }
                else
                {
                    throw new Exception("Relative越界");
                }
            }
            get
            {
                return lowerRelative;
            }
        }
        public int UpperRelative
        {
            set
            {
                // Uses the same inclusive -9 to 9 range as Relative, with no check that it is at
                // least LowerRelative.
                if (value <= 9 && value >= -9)
                {
                    upperRelative = value;
                }
                else
                {
                    throw new Exception("Relative越界");
                }
            }
            get
            {
                return upperRelative;
            }
        }

        /// <summary>
        /// 是否为不是通过计算得到的、只是用户直接输入的单值
        /// </summary>
        public bool IsDirectValue
        {
            set
            {
                isDirectValue = value;
            }
            get
            {
                return isDirectValue;
            }
        }

        public string RelativeValueDirect
        {
            set
            {
                relativeValueDirect = value;
            }
            get
            {
                return relativeValueDirect;
            }
        }
        public string LowerRelativeValueDirect
        {
            set
            {
                lowerRelativeValueDirect = value;
            }
            get
            {
                return lowerRelativeValueDirect;
            }
        }
        public string UpperRelativeValueDirect
        {
            set
            {
                upperRelativeValueDirect = value;
            }
            get
            {
                return upperRelativeValueDirect;
            }
        }
        
    
        /// <summary>
        /// Empty unless the three-argument constructor or the RelativeNoType setter supplies a
        /// value; the full constructor leaves it empty.
        /// </summary>
        private string relativeNoType = "";

        /// <summary>
        /// 无序记录的字符串
        /// </summary>
        public string RelativeNoType
        {
            set
            {
                relativeNoType = value;
            }
            get
            {
                return relativeNoType;
            }
        }

        // Whether the pair fits the matrix's consistency, whether it was changed, and a note on it.
        // Doc.RestoreMatrixAndExperts copies them back with the value.
        public bool IsFitConsistency { get; set; }
        public bool IsModified { get; set; }
        public string Remark { get; set; }
    }
}
