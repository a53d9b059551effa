namespace MatrixInputCtrls {
    public class MatrixItem {
        
        private string shapeText;
        
        private string shapeComment;
        
        private long shapeId;
        
        public MatrixItem() {
            shapeText = "";
            shapeId = 0L;
        }
        
        public MatrixItem(string text, long id, string comment) {
            shapeText = text;
            shapeId = id;
            shapeComment = comment;
        }
        
        public string ShapeText {
            get {
                return shapeText;
            }
            set {
                if (value != null) {
                    shapeText = value;
                }
                else {
                    shapeText = "";
                }
            }
        }
        
        public string ShapeComment {
            get {
                return shapeComment;
            }
            set {
                if (value != null) {
                    shapeComment = value;
                }
                else {
                    shapeComment = "";
                }
            }
        }
        
        public long ShapeID {
            get {
                return shapeId;
            }
            set {
                shapeId = value;
            }
        }
    }
}

namespace MatrixInputCtrls.Properties {
    using System.CodeDom.Compiler;

    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static object resourceMan;
        
        private static object resourceCulture;
        
        internal Resources() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("MatrixInputCtrls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return (System.Resources.ResourceManager)resourceMan;
            }
        }
        
        internal static System.Globalization.CultureInfo GetCulture() {
            return (System.Globalization.CultureInfo)resourceCulture;
        }
        
        internal static void SetCulture(object culture) {
            resourceCulture = culture;
        }
    }
}

namespace MatrixInputCtrls {
    
    
    public class ShapeInfoPair {
        
        private long formerId;
        
        private long latterId;
        
        private string formerText;
        
        private string latterText;
        
        private string formerComment;
        
        private string latterComment;
        
        private bool isDirectValue;
        
        private int minValue;
        
        private int maxValue;
        
        private string minText = "";
        
        private string maxText = "";
        
        public ShapeInfoPair() {
            formerId = 0L;
            latterId = 0L;
            formerText = "";
            latterText = "";
            formerComment = "";
            latterComment = "";
        }
        
        public ShapeInfoPair(long former, long latter, string formerT, string latterT, bool isDirectValue = false, string formerComment = "", string latterComment = "") {
            formerId = former;
            latterId = latter;
            formerText = formerT;
            latterText = latterT;
            this.isDirectValue = isDirectValue;
            this.formerComment = formerComment;
            this.latterComment = latterComment;
        }
        
        public long FormerID {
            get {
                return formerId;
            }
            set {
                formerId = value;
            }
        }
        
        public long LatterID {
            get {
                return latterId;
            }
            set {
                latterId = value;
            }
        }
        
        public string FormerText {
            get {
                return formerText;
            }
            set {
                formerText = value;
            }
        }
        
        public string LatterText {
            get {
                return latterText;
            }
            set {
                latterText = value;
            }
        }
        
        public string FormerComment {
            get {
                return formerComment;
            }
            set {
                formerComment = value;
            }
        }
        
        public string LatterComment {
            get {
                return latterComment;
            }
            set {
                latterComment = value;
            }
        }
        
        public bool IsDirectValue {
            get {
                return isDirectValue;
            }
            set {
                isDirectValue = value;
            }
        }
        
        /// <summary>
        /// The lowest level the pair may take on the comparison scale (-9..9); 0 leaves it open.
        /// </summary>
        public int MinValue {
            get {
                return minValue;
            }
            set {
                minValue = value;
            }
        }
        
        /// <summary>
        /// The highest level the pair may take on the comparison scale (-9..9); 0 leaves it open.
        /// </summary>
        public int MaxValue {
            get {
                return maxValue;
            }
            set {
                maxValue = value;
            }
        }
        
        public string MinText {
            get {
                return minText;
            }
            set {
                minText = value;
            }
        }
        
        public string MaxText {
            get {
                return maxText;
            }
            set {
                maxText = value;
            }
        }
    }
}
