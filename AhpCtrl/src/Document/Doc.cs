/*
 * Holds the shared state of one AHP document, which the save, load and undo methods read and
 * write: the file path and format, a password hash, the three hierarchy layer lists, the live
 * judgement matrices with their undo backups, the experts, and the display colors and font.
 * OpenFile picks a reader by file extension, in the same way SaveFile picks a writer. NewDoc and
 * CleanInnerDataForNew reset this state to an empty document. The password methods store and
 * compare the string returned by Encrypt.MD5OfString, never the plain text.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using MatrixInputCtrls;
using Microsoft.Win32;
using System.Windows.Forms;
using AhpCtrl;
using Netron.GraphLib.UI;
using Netron.GraphLib;
using Netron.GraphLib.Interfaces;
using Netron.GraphLib.Attributes;
using Netron.GraphLib.Shapes;
using System.Drawing.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using System.Security.Cryptography;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace AhpCtrl.Document
{
    public partial class Doc
    {
        private bool m_Readonly = false;
        private bool m_Encrypted = false;
        private string m_Pwd = "";
        /// <summary>
        /// Null means the document has no file yet. Saved reports this, and SaveFile throws while
        /// it is null.
        /// </summary>
        private string m_FilePathname;

        private int m_Precision = 3;

        private bool m_bDirty = false;
        private bool m_bModelChangedMatrixHasnot = false;

        /// <summary>
        /// TopLay and BottomLay hold Shape objects directly, while MiddleLay holds one ArrayList of
        /// Shapes per group. GetTextByShapeID and GetCommentByShapeID depend on these casts.
        /// </summary>
        private ArrayList m_TopLay;
        private ArrayList m_BottomLay;
        private ArrayList m_MiddleLay;

        private JudgementMatrixs m_matrixs = null;
        /// <summary>
        /// Undo backup of m_matrixs, filled by SaveMatrixAndExperts. The restore method and both
        /// reset methods set it back to null.
        /// </summary>
        private JudgementMatrixs m_elasticMatrixs = null;

        /// <summary>
        /// Decides which block SaveFileV2 writes after the connections: the expert records when
        /// true, or the single matrix set when false.
        /// </summary>
        private bool m_IsGroupDecision = false;
        private ArrayList m_Experts = null;

        /// <summary>
        /// -1 means no expert is selected, and both reset methods return it to -1.
        /// </summary>
        private int m_CurrentExpertIndex = -1;
        /// <summary>
        /// Holds clones of the experts taken by SaveMatrixAndExperts. Restore matches them back to
        /// the live experts by trimmed ID.
        /// </summary>
        private ArrayList m_OpinionsList = null;

        private string m_sEMESendToEmail = "";
        private string m_sEMEBkgndTxt = "";
        private string m_sEMEGUID = "";
        private string m_GUID = "";

        private bool m_IsFuzzy = false;

        /// <summary>
        /// SaveFileV2 writes color0, color1, color2 and color6 in that order, each as R, G and B
        /// bytes. Reordering them changes the binary file layout.
        /// </summary>
        private System.Drawing.Color color0 = Color.FromArgb(217, 150, 148);
        private System.Drawing.Color color1 = Color.FromArgb(118, 146, 60);
        private System.Drawing.Color color2 = Color.FromArgb(56, 96, 146);
        private System.Drawing.Color color6 = Color.Black;
        private System.Drawing.Color color3 = Color.FromArgb(0, 0, 0);
        private System.Drawing.Color color4 = Color.FromArgb(0, 0, 0);
        private System.Drawing.Color color5 = Color.FromArgb(0, 0, 0);
        private System.Drawing.Font m_FontText = new System.Drawing.Font("DefaultFontFamily", 10.5F);

        private int m_MaxExpertNumber = 5;

        // EME属性，获取她所代表的含义即可
        public string EMESendToEmail
        {
            get { return m_sEMESendToEmail; }
        }
        public string EMEBkgndTxt
        {
            get { return m_sEMEBkgndTxt; }
        }
        public string EMEGUID
        {
            get { return m_sEMEGUID; }
        }
        public string GUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }
        public bool IsFuzzy
        {
            get { return m_IsFuzzy; }
            set { m_IsFuzzy = value; }
        }

        public bool IsGroupDecision
        {
            get { return m_IsGroupDecision; }
            set { m_IsGroupDecision = value; }
        }
        public int ExpertNumber
        {
            // Reads the live list, and SaveFileV2 writes this count just before it writes one
            // record per expert.
            get { return m_Experts.Count; }
        }
        public ArrayList Experts
        {
            get { return m_Experts; }
        }
        public int CurrentExpertIndex
        {
            get { return m_CurrentExpertIndex; }
            set { m_CurrentExpertIndex = value; }
        }

        public int MaxExpertNumber
        {
            get { return m_MaxExpertNumber; }
            set { m_MaxExpertNumber = value; }
        }




        /// <summary>
        /// 6 is only the initial capacity, and the list grows past it. The argument replaces the
        /// field default of 5.
        /// </summary>
        public Doc(int maxExpertNumber)
        {
            m_Experts = new ArrayList(6);

            m_FilePathname = null;

            m_MaxExpertNumber = maxExpertNumber;
        }
        //色彩部分
        public System.Drawing.Color TopColor
        {
            get { return color0; }
            set { color0 = value; }
        }
        public System.Drawing.Color MidColor
        {
            get { return color1; }
            set { color1 = value; }
        }
        public System.Drawing.Color BottomColor
        {
            get { return color2; }
            set { color2 = value; }
        }
        public System.Drawing.Color TopTextColor
        {
            get { return color3; }
            set { color3 = value; }
        }
        public System.Drawing.Color MidTextColor
        {
            get { return color4; }
            set { color4 = value; }
        }
        public System.Drawing.Color BottomTextColor
        {
            get { return color5; }
            set { color5 = value; }
        }
        public System.Drawing.Color TextColor
        {
            get { return color6; }
            set { color6 = value; }
        }
        public System.Drawing.Font FontText
        {
            get { return m_FontText; }
            // The old font is disposed before the new one is stored. Callers must stop using the
            // previous Font, and assigning the current instance again would dispose the very font
            // that is kept.
            set
            {
                if (m_FontText != null)
                    m_FontText.Dispose();
                m_FontText = value;
            }
        }
        public System.Collections.ArrayList TopLay
        {
            get { return m_TopLay; }
            set
            {
                // A null value is ignored, so these setters can only swap in another list and
                // cannot clear one.
                if (value != null)
                    m_TopLay = value;
            }
        }

        public System.Collections.ArrayList MiddleLay
        {
            get { return m_MiddleLay; }
            set
            {
                if (value != null)
                    m_MiddleLay = value;
            }
        }

        public System.Collections.ArrayList BottomLay
        {
            get { return m_BottomLay; }
            set
            {
                if (value != null)
                    m_BottomLay = value;
            }
        }

        public JudgementMatrixs Matrixs
        {
            get { return m_matrixs; }
            set { m_matrixs = value; }
        }


        public bool ModelChangedMatrixHasnot
        {
            get { return m_bModelChangedMatrixHasnot; }
            set { m_bModelChangedMatrixHasnot = value; }
        }

        public bool Dirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }

        public bool Readonly
        {
            get { return m_Readonly; }
            set { m_Readonly = value; }
        }

        public bool Encrypted
        {
            get { return m_Encrypted; }
            set { m_Encrypted = value; }
        }

        public bool Saved
        {
            get { return ((m_FilePathname != null) ? true : false); }
        }

        public string FilePathname
        {
            get { return m_FilePathname; }
        }

        /// <summary>
        /// The hash is computed first, so if Encrypt.MD5OfString throws, the result is false and
        /// the earlier m_Pwd and m_Encrypted are kept.
        /// </summary>
        public bool SetPassword(string str)
        {
            bool result = false;
            try
            {
                string strMDS = Encrypt.MD5OfString(str);
                m_Pwd = strMDS;
                m_Encrypted = true;
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Hashes the input and compares it with the stored hash. Any exception gives false rather
        /// than propagating.
        /// </summary>
        public bool VerifyPassword(string str)
        {
            bool result = false;
            try
            {
                string strMDS = Encrypt.MD5OfString(str);
                if (m_Pwd == strMDS)
                    result = true;
                else
                    result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same check, but against a hash supplied by the caller, for example one read from a file,
        /// rather than the stored m_Pwd.
        /// </summary>
        public bool VerifyPassword(string str, string encryptedStr)
        {
            bool result = false;
            try
            {
                string strMDS = Encrypt.MD5OfString(str);
                if (encryptedStr == strMDS)
                {
                    result = true;
                }
                else
                    result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The expert and backup lists are cleared in place rather than replaced. A new GUID is
        /// issued. The graph, Dirty and the layer lists are left untouched.
        /// </summary>
        public void NewDoc()
        {
            if (m_Experts != null) { m_Experts.Clear(); }
            if (m_OpinionsList != null) { m_OpinionsList.Clear(); }
            m_IsGroupDecision = false;

            m_matrixs = null;
            m_elasticMatrixs = null;

            m_FilePathname = null;
            m_Encrypted = false;
            m_Pwd = "";

            m_GUID = Guid.NewGuid().ToString();

            m_bModelChangedMatrixHasnot = false;

            m_CurrentExpertIndex = -1;
        }

        public string GetPwdOfFile(string filepathname)
        {
            return null;
        }

        public void OpenFile(string filepathname, GraphControl graph, bool isEMEOpen = false)
        {
            // Path.GetExtension returns an empty string for a name without an extension, which
            // falls through to the throw. A null path gives null, so ToLower throws first.
            string extension = Path.GetExtension(filepathname).ToLower();
            // The dispatch matches SaveFile: ".ahp" goes to the binary reader, and ".ahpx" or
            // ".xml" go to LoadPath. Because the extension is lowercased, ".AHPX" is also
            // accepted.
            if (extension == ".ahp")
            {
                Open(filepathname, graph);
                return;
            }
            else if (extension == ".ahpx" || extension == ".xml")
            {
                LoadPath(filepathname, graph, isEMEOpen);
                return;
            }
            else
                throw new Exception("UnsupportedFileType");
        }

        /// <summary>
        /// Unlike NewDoc, this also empties the graph and clears Dirty. It leaves IsGroupDecision,
        /// the GUID and the password unchanged, all of which NewDoc resets.
        /// </summary>
        public void CleanInnerDataForNew(GraphControl graph)
        {
            graph.NewDiagram(false);
            m_FilePathname = null;
            m_bDirty = false;

            if (m_Experts != null) { m_Experts.Clear(); }
            if (m_OpinionsList != null) { m_OpinionsList.Clear(); }
            m_CurrentExpertIndex = -1;
            m_bModelChangedMatrixHasnot = false;
            m_elasticMatrixs = null;
            m_matrixs = null;
        }
    }
}
