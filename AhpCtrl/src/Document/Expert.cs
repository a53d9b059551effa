/*
 * Represents one expert in the AHP model: an ID string, an enable flag, a weight, a last-change
 * timestamp string and a set of judgement matrices, with the matrix count cached in _m. The expert
 * is saved and restored in a binary form (WriteV2 with Read) and an XML form (WriteXml with
 * ReadXml). ReadEME loads a different XML layout that carries only the name and the sheets. Clone
 * copies an expert by writing it to a memory stream and reading it back, so WriteV2 and Read must
 * keep the same fields in the same order. WriteV2 and WriteXml walk _jds, so an expert built by a
 * constructor that leaves it null needs Matrixs assigned or a read done first.
 */
using System;
using System.IO;
using Common;
using System.Xml;

namespace AhpCtrl.Document
{
    /// <summary>
    /// 专家类
    /// </summary>
    /// 
    public class Expert
    {
        #region 属性
        /// <summary>
        /// Neither serialized format includes this number, so an expert filled by Read, ReadXml or
        /// ReadEME keeps whatever its own constructor set.
        /// </summary>
        private long _idNum;
        private string _ID;
        private bool _enable;
        private double _weight;
        private JudgementMatrixs _jds;
        /// <summary>
        /// Holds the matrix count that is written ahead of the matrices; the readers use it to
        /// decide how many matrices to load.
        /// </summary>
        private int _m;

        private string _lastChange;
        /// <summary>
        /// Not written by any serializer, so Clone and the readers leave it unset on the resulting
        /// expert.
        /// </summary>
        private CalRelative.JudgeMatrixs _MatrixCal;

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            set
            {
                _ID = value;
            }
            get
            {
                return _ID;
            }
        }
        /// <summary>
        /// ID编号
        /// </summary>
        public long IDNum
        {
            get
            {
                return _idNum;
            }
        }
        /// <summary>
        /// 是否参与打分
        /// </summary>
        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }
        /// <summary>
        /// 权重
        /// </summary>
        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }
        /// <summary>
        /// 上次修改时间
        /// </summary>
        public string LastChange
        {
            get
            {
                return _lastChange;
            }
            set
            {
                _lastChange = value;
            }
        }
        /// <summary>
        /// 判断矩阵群
        /// </summary>
        public JudgementMatrixs Matrixs
        {
            set
            {
                // Stores a clone, so later changes to the caller's collection do not reach this
                // expert. _m is refreshed at the same time so the written count matches. A null
                // value throws at the Clone call.
                _jds = (JudgementMatrixs)value.Clone();
                _m = _jds.MatrixsCount;
            }
            get
            {
                return _jds;
            }
        }
        /// <summary>
        /// 矩阵计算
        /// </summary>
        public CalRelative.JudgeMatrixs MatrixCalculate
        {
            get { return _MatrixCal; }
            set { _MatrixCal = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 类的构造函数
        /// </summary>
        /// 
        public Expert()
        {
            // The two shorter constructors draw IDNum from UniqueID and leave _jds null until
            // matrices are assigned or read.
            _idNum = UniqueID.GetLongUniqueID();
            _ID = "";
            _enable = true;
            // The weight starts at -1 until a caller or a reader sets it.
            _weight = -1;
            _jds = null;
            // The timestamp is kept as text formatted with the current culture and is read back as
            // text without being parsed.
            _lastChange = DateTime.Now.ToString();
        }
        /// <summary>
        /// 类的构造函数
        /// </summary>
        /// <param name="id">专家的ID</param>
        public Expert(string id)
        {
            _idNum = UniqueID.GetLongUniqueID();
            _ID = id;
            _enable = true;
            _weight = -1;
            _jds = null;
            _lastChange = DateTime.Now.ToString();
        }

        /// <summary>
        /// 类的构造函数
        /// </summary>
        /// <param name="id">专家的ID</param>
        /// <param name="weight">专家的权重</param>
        /// <param name="jms">专家的由若干评价标准下的判断矩阵组成的判断矩阵集合</param>
        public Expert(string id, double weight, JudgementMatrixs jms)
        {
            this._ID = id;
            this._weight = weight;
            this._enable = true;
            // The collection is new, but each matrix is passed to AddMatrix as given rather than
            // cloned here, unlike the Matrixs setter.
            this._jds = new JudgementMatrixs(jms.MatrixsCount);

            for (int i = 0; i < jms.MatrixsCount; i++)
                _jds.AddMatrix(jms[i]);
            _m = _jds.MatrixsCount;

            _lastChange = DateTime.Now.ToString();
        }
        #endregion

        /// <summary>
        /// 序列化
        /// </summary>
        public void WriteV2(BinaryWriter bw)
        {
            try
            {
                // Read consumes the fields in exactly this order: ID, enable, weight, last change,
                // count, then the matrices.
                bw.Write(_ID);
                bw.Write(_enable);
                bw.Write(_weight);
                bw.Write(_lastChange);
                // Read takes this count to know how many matrices follow, so it must equal the
                // number the loop below writes. The constructor with matrices, the Matrixs setter and
                // the readers keep the two in step.
                bw.Write(_m);

                for (int i = 0; i < _jds.MatrixsCount; i++)
                    _jds[i].WriteV2(bw);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 序列化xml
        /// </summary>
        /// <param name="xmlDoc">xml文档</param>
        public void WriteXml(XmlDocument xmlDoc)
        {
            // Expects the document to already contain the ROOT element with an EXPERTS child. If
            // either is absent, the indexer yields null and AppendChild throws.
            XmlNode root = xmlDoc[Names.ROOT][Names.Expert.EXPERTS];
            XmlElement expertEle;
            XmlAttribute attri;

            try
            {
                expertEle = xmlDoc.CreateElement(Names.Expert.EXPERT);

                attri = xmlDoc.CreateAttribute(Names.Expert.ID);
                attri.Value = _ID.ToString();
                expertEle.Attributes.Append(attri);

                attri = xmlDoc.CreateAttribute(Names.Expert.ENABLE);
                attri.Value = _enable.ToString();
                expertEle.Attributes.Append(attri);

                attri = xmlDoc.CreateAttribute(Names.Expert.WEIGHT);
                attri.Value = _weight.ToString();
                expertEle.Attributes.Append(attri);

                attri = xmlDoc.CreateAttribute(Names.Expert.LASTCHANGE);
                attri.Value = _lastChange.ToString();
                expertEle.Attributes.Append(attri);

                // Gives ReadXml the number of child matrix nodes to read back.
                attri = xmlDoc.CreateAttribute(Names.Expert.M);
                attri.Value = _m.ToString();
                expertEle.Attributes.Append(attri);

                root.AppendChild(expertEle);

                // Each matrix appends its own node under expertEle after the attributes, so the
                // children appear in collection order.
                for (int i = 0; i < _jds.MatrixsCount; i++)
                    _jds[i].WriteXml(xmlDoc, expertEle, false);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public void Read(BinaryReader br)
        {
            JudgementMatrix jm;
            try
            {
                _ID = br.ReadString();
                _enable = br.ReadBoolean();
                _weight = br.ReadDouble();
                _lastChange = br.ReadString();
                _m = br.ReadInt32();
                // Any matrices held before are discarded. Each matrix then reads its own data from
                // the stream in turn.
                _jds = new JudgementMatrixs(_m);
                for (int i = 0; i < _m; i++)
                {
                    jm = new JudgementMatrix();
                    jm.Read(br, 2);
                    _jds.AddMatrix(jm);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public void ReadXml(XmlNode expertNode)
        {
            JudgementMatrix jm;
            try
            {
                // Each attribute must be present, because a missing one makes the indexer return
                // null and the .Value access throws.
                _ID = expertNode.Attributes[Names.Expert.ID].Value.Trim();
                _enable = Convert.ToBoolean(expertNode.Attributes[Names.Expert.ENABLE].Value.Trim());
                _weight = Convert.ToDouble(expertNode.Attributes[Names.Expert.WEIGHT].Value.Trim());
                _lastChange = expertNode.Attributes[Names.Expert.LASTCHANGE].Value.Trim();
                _m = Convert.ToInt32(expertNode.Attributes[Names.Expert.M].Value.Trim());

                // Matrices are taken from child nodes by position, so the first M children must be
                // matrix nodes in the order WriteXml wrote them. With M="3", children 0, 1 and 2
                // are read.
                _jds = new JudgementMatrixs(_m);
                for (int i = 0; i < _m; i++)
                {
                    jm = new JudgementMatrix();
                    jm.ReadXml(expertNode.ChildNodes[i]);
                    _jds.AddMatrix(jm);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 反序列化EME格式
        /// </summary>
        public void ReadEME(XmlNode expertNode)
        {
            JudgementMatrix jm;
            try
            {
                // The EME layout provides only a name and a sheets element. Enable, weight and the
                // last-change text keep whatever values the expert already had.
                _ID = expertNode[Names.EME.NAME].InnerText.Trim();
                // Example: a sheets element with No_Of_Sheet="2" loads its first two child nodes
                // as matrices.
                _m = Convert.ToInt32(expertNode[Names.EME.SHEETS].Attributes["No_Of_Sheet"].Value.Trim());
                _jds = new JudgementMatrixs(_m);                
                for (int i = 0; i < _m; i++)
                {
                    jm = new JudgementMatrix();
                    jm.ReadXml(expertNode[Names.EME.SHEETS].ChildNodes[i]);
                    _jds.AddMatrix(jm);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 克隆专家
        /// </summary>
        /// <returns>对象</returns>
        public object Clone()
        {
            // The copy draws its own IDNum. Read then overwrites the ID, enable, weight, last
            // change and matrices, while MatrixCalculate stays unset.
            Expert expert = new Expert(this._ID);

            try
            {
                MemoryStream msf = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(msf);

                this.WriteV2(bw);
                // Rewinds the stream so the reader starts at the first byte that WriteV2 produced.
                msf.Position = 0;
                BinaryReader br = new BinaryReader(msf);
                // Read builds new JudgementMatrix objects from the bytes, so the copy does not
                // share matrix instances with this expert.
                expert.Read(br);
                bw.Close();
                br.Close();
                msf.Close();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return expert;
        }
    }
}
