using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using FormulationAndSchemeCtrl;
using MatrixInputCtrls;
using OlVyAav8UAXyst5u8Z;

namespace AhpCtrl
{
    /// <summary>
    /// The central control: the model document (MainDoc), the canvas where the hierarchy is built
    /// (ModelGraphic), the hierarchy as a tree beside it (hierarchyModelCtrl) and the matrix panel,
    /// where the judgements of the selected element's lower elements are entered, with the file jobs
    /// of the model.
    /// </summary>
    public class AhpCtrl : UserControl
    {
        // The three layers: the kind a shape's Tag holds, and the shape the model files give it.
        private static readonly string[] Kinds = { TSSchemeFrom.TopText, TSSchemeFrom.MiddleText, TSSchemeFrom.BottomText };
        private static readonly BasicShapeType[] ShapeTypes = { BasicShapeType.Ellipse, BasicShapeType.Rectangle, BasicShapeType.Diamond };

        private Doc m_MainDoc;
        private GraphControl m_ModelGraphic;
        public HierarchyModelCtrl hierarchyModelCtrl;
        private Panel m_MatrixPanel;
        private MatrixInput m_MatrixInput;
        private DetailInput m_DetailInput;
        private Label m_ConsistencyLabel;

        /// <param name="licenseType">the edition the start decided (-1: the free edition)</param>
        public AhpCtrl(int licenseType)
        {
            LicenseType = licenseType;
            // The first commit has one expert limit, Doc's own default, and none per edition.
            m_MainDoc = new Doc(5);
            m_ModelGraphic = new GraphControl();
            m_ModelGraphic.Dock = DockStyle.Fill;
            m_ModelGraphic.MouseUp += delegate { ShowSelectedMatrix(); };
            hierarchyModelCtrl = new HierarchyModelCtrl();
            hierarchyModelCtrl.Dock = DockStyle.Left;
            hierarchyModelCtrl.Width = 160;
            m_MatrixInput = new MatrixInput(false);
            // Smaller than its layout, its anchored parts lose their places.
            m_MatrixInput.MinimumSize = m_MatrixInput.Size;
            m_MatrixInput.Dock = DockStyle.Fill;
            m_MatrixInput.OnValueChanged += delegate (object sender, MatrixInput.MatrixInputValueChangedEventArgs e) { return SetRelative(sender, e.upperShapeID, e.shape1ID, e.shape2ID, e.relative, e.lowerValue, e.upperValue); };
            m_DetailInput = new DetailInput(false);
            m_DetailInput.Dock = DockStyle.Bottom;
            m_DetailInput.Height = 200;
            m_DetailInput.OnValueChanged += delegate (object sender, DetailInput.DetailInputValueChangedEventArgs e) { return SetRelative(sender, e.upperShapeID, e.shape1ID, e.shape2ID, e.relative, e.lowerValue, e.upperValue); };
            m_ConsistencyLabel = new Label();
            m_ConsistencyLabel.Dock = DockStyle.Bottom;
            m_MatrixPanel = new Panel();
            m_MatrixPanel.Dock = DockStyle.Right;
            m_MatrixPanel.Width = m_MatrixInput.Width;
            m_MatrixPanel.Controls.Add(m_MatrixInput);
            m_MatrixPanel.Controls.Add(m_ConsistencyLabel);
            m_MatrixPanel.Controls.Add(m_DetailInput);
            Controls.Add(m_ModelGraphic);
            Controls.Add(hierarchyModelCtrl);
            Controls.Add(m_MatrixPanel);
            NewFile();
        }

        public int LicenseType { get; private set; }

        public Doc MainDoc
        {
            get { return m_MainDoc; }
        }

        public GraphControl ModelGraphic
        {
            get { return m_ModelGraphic; }
        }

        private static bool Zh
        {
            get { return Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "zh-cn"; }
        }

        public void NewFile()
        {
            m_MainDoc.NewDoc();
            m_MainDoc.CleanInnerDataForNew(m_ModelGraphic);
            ShowModel();
        }

        public void OpenFile()
        {
            string path = AskFile(new OpenFileDialog(), Zh ? "模型文件|*.ahp;*.ahpx;*.xml" : "Model files|*.ahp;*.ahpx;*.xml");
            if (path != null)
                Try(delegate { OpenFile(path); }, FileOperMsg.CannotOpenFile);
        }

        /// <summary>
        /// Opens a model; a model with a password opens only with that password.
        /// </summary>
        public void OpenFile(string path)
        {
            m_MainDoc.OpenFile(path, m_ModelGraphic);
            ShowModel();
            if (!m_MainDoc.Encrypted)
                return;
            m_ModelGraphic.Hide();
            bool verified = m_MainDoc.VerifyPassword(Ask(Zh ? "请输入文档的密码" : "The document's password", "", true, null));
            m_ModelGraphic.Show();
            if (!verified)
            {
                NewFile();
                MessageBoxEx.Show(FileOperMsg.VerifyPwdFailed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void SaveFile()
        {
            if (m_MainDoc.Saved)
                Try(delegate { m_MainDoc.SaveFile(m_ModelGraphic); }, FileOperMsg.CannotSaveFile);
            else
                SaveFileAs();
        }

        public void SaveFileAs()
        {
            string path = AskFile(new SaveFileDialog(), Zh ? "模型文件|*.ahpx|二进制模型文件|*.ahp" : "Model file|*.ahpx|Binary model file|*.ahp");
            if (path != null)
                Try(delegate { SaveFileAs(path); }, FileOperMsg.CannotSaveFile);
        }

        /// <summary>
        /// Saves the model under a new name: binary for .ahp, XML otherwise.
        /// </summary>
        public void SaveFileAs(string path)
        {
            if (Path.GetExtension(path).ToLower() == ".ahp")
                m_MainDoc.SaveFileV2(path, m_ModelGraphic);
            else
                m_MainDoc.SaveFileXml(path, m_ModelGraphic);
        }

        /// <summary>
        /// Sets a password, or changes or removes it after the old one is given.
        /// </summary>
        public void ModifyPassword()
        {
            using (FormModifyPwd form = new FormModifyPwd(!m_MainDoc.Encrypted))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                if (m_MainDoc.Encrypted && !m_MainDoc.VerifyPassword(form.OldPwd))
                    MessageBoxEx.Show(PasswordOperator.OldPwdFailed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else if (form.CancelPwd)
                    m_MainDoc.Encrypted = false;
                else
                    m_MainDoc.SetPassword(form.NewPwd);
            }
        }

        /// <summary>
        /// Writes the model and the judgements as JSON: the chosen file and a data file beside it.
        /// </summary>
        public void ExportJson()
        {
            string path = AskFile(new SaveFileDialog(), "JSON|*.json");
            if (path != null)
                Try(delegate { m_MainDoc.SaveJsonToFile(m_ModelGraphic, m_MainDoc.IsFuzzy, path, Path.ChangeExtension(path, ".data.json")); }, FileOperMsg.CannotSaveFile);
        }

        public void SaveQuestionnaire()
        {
            string path = AskFile(new SaveFileDialog(), Zh ? "专家问卷|*.eme" : "Questionnaire|*.eme");
            if (path != null)
                Try(delegate { m_MainDoc.SaveEMEModel(path, m_ModelGraphic); }, FileOperMsg.CannotSaveFile);
        }

        /// <summary>
        /// Builds the model from returned questionnaires, one expert per file, as a group decision.
        /// </summary>
        public void ImportExperts()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (AskFile(dialog, Zh ? "专家问卷|*.eme" : "Questionnaires|*.eme") != null)
                Try(delegate { m_MainDoc.ImportEME(new List<string>(dialog.FileNames), m_ModelGraphic); ShowModel(); }, FileOperMsg.CannotOpenFile);
        }

        public void ImportSurveyXls()
        {
            string path = AskFile(new OpenFileDialog(), Zh ? "AHP问卷|*.xls" : "AHP survey|*.xls");
            if (path != null)
                ImportSurveyXls(path);
        }

        /// <summary>
        /// Adds one expert's answers from an AHP survey workbook; the reader shows why a file is refused.
        /// </summary>
        public void ImportSurveyXls(string path)
        {
            SetLayers();
            Expert expert = m_MainDoc.ReadExpertDataFromAhpXls(path);
            if (expert == null)
                return;
            m_MainDoc.Experts.Add(expert);
            m_MainDoc.IsGroupDecision = true;
        }

        public void SaveModelPicture()
        {
            string path = AskFile(new SaveFileDialog(), "PNG|*.png");
            long size;
            if (path != null)
                Try(delegate { File.WriteAllBytes(path, m_MainDoc.ModelPic(out size, m_ModelGraphic)); }, FileOperMsg.CannotSaveFile);
        }

        /// <summary>
        /// Asks for the layer and the text of a new element and adds it.
        /// </summary>
        public void AddItem()
        {
            ComboBox layer = new ComboBox();
            layer.Items.AddRange(Zh ? new object[] { "目标", "准则", "方案" } : new object[] { "Goal", "Criterion", "Alternative" });
            layer.SelectedIndex = 0;
            string text = Ask(Zh ? "添加元素" : "Add an element", "", false, layer);
            if (text != null)
                AddItem(Kinds[layer.SelectedIndex], text);
        }

        /// <summary>
        /// Adds an element to the layer of its kind (TSSchemeFrom.TopText, MiddleText, BottomText) in
        /// the shape and colours the model files give that layer; a layer full to the edition's limit
        /// refuses it.
        /// </summary>
        public Shape AddItem(string kind, string text)
        {
            int layer = Array.IndexOf(Kinds, kind);
            int count = ShapesOf(kind).Count;
            if (count >= MaxItemsOfLay)
            {
                MessageBoxEx.Show(this, ModelCheckFailedMsg.TooManyMidLayItems, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            Shape shape = m_ModelGraphic.AddBasicShape(ShapeTypes[layer], text, new PointF(20 + 120 * count, 20 + 100 * layer));
            shape.Tag = kind;
            shape.ShapeColor = new Color[] { m_MainDoc.TopColor, m_MainDoc.MidColor, m_MainDoc.BottomColor }[layer];
            shape.TextColor = new Color[] { m_MainDoc.TopTextColor, m_MainDoc.MidTextColor, m_MainDoc.BottomTextColor }[layer];
            shape.Font = m_MainDoc.FontText;
            ModelChanged();
            return shape;
        }

        /// <summary>
        /// Links the first selected element to each other selected one, as its lower elements.
        /// </summary>
        public void ConnectSelectedItems()
        {
            ShapeCollection selected = m_ModelGraphic.SelectedShapes;
            for (int i = 1; i < selected.Count && Connect(selected[0], selected[i]); i++)
            {
            }
        }

        /// <summary>
        /// Links an upper element to a lower one; a link into a goal, out of an alternative or
        /// between elements already linked is refused with its message.
        /// </summary>
        public bool Connect(Shape upper, Shape lower)
        {
            string refused = null;
            if (TSSchemeFrom.TopText.Equals(lower.Tag))
                refused = ConnectionFailedMsg.TopAsFrom;
            else if (TSSchemeFrom.BottomText.Equals(upper.Tag))
                refused = ConnectionFailedMsg.BottomAsTo;
            else if (Lowers(upper).Contains(lower) || Lowers(lower).Contains(upper))
                refused = ConnectionFailedMsg.DuplicatedConnection;
            if (refused != null)
            {
                MessageBoxEx.Show(this, refused, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            m_ModelGraphic.AddConnection(upper.Connectors[AhpSurvey.BottomConnector], lower.Connectors["Top"], false).LineEnd = ConnectionEnd.LeftFilledArrow;
            ModelChanged();
            return true;
        }

        public void RenameSelectedItem()
        {
            if (m_ModelGraphic.SelectedShapes.Count == 0)
                return;
            Shape shape = m_ModelGraphic.SelectedShapes[0];
            string text = Ask(Zh ? "重命名" : "Rename", shape.Text, false, null);
            if (text == null)
                return;
            shape.Text = text;
            ModelChanged();
        }

        /// <summary>
        /// Deletes the selected elements with their links.
        /// </summary>
        public void DeleteSelectedItems()
        {
            foreach (Shape shape in new ArrayList(m_ModelGraphic.SelectedShapes))
                shape.Delete();
            ModelChanged();
        }

        // After an edit the model is shown again; its matrices follow it when the matrix panel opens.
        private void ModelChanged()
        {
            m_MainDoc.Dirty = true;
            ShowModel();
        }

        private void ShowModel()
        {
            SetLayers();
            m_MatrixPanel.Hide();
            hierarchyModelCtrl.ShowModel(m_ModelGraphic);
        }

        // The edition's limits (AmountRestrict): the free edition's, or those of the paid editions, which are equal.
        private int MaxItemsOfLay
        {
            get { return LicenseType == -1 ? AmountRestrict.FreeMaxItemsNumberOfMidLay : AmountRestrict.PersonalMaxItemsNumberOfMidLay; }
        }

        private int MaxMidLays
        {
            get { return LicenseType == -1 ? AmountRestrict.FreeMaxNumberOfMidLay : AmountRestrict.PersonalMaxNumberOfMidLay; }
        }

        private int MaxChildren
        {
            get { return LicenseType == -1 ? AmountRestrict.FreeMaxNumberOfChild : AmountRestrict.PersonalMaxNumberOfChild; }
        }

        /// <summary>
        /// Checks the model before its judgements are entered: enough elements and links, every
        /// element linked, the criteria in layers, and the edition's limits. A model that passes
        /// gives the Doc its layers.
        /// </summary>
        public CheckError CheckModel()
        {
            ArrayList tops = ShapesOf(TSSchemeFrom.TopText), mids = ShapesOf(TSSchemeFrom.MiddleText), bottoms = ShapesOf(TSSchemeFrom.BottomText);
            if (m_ModelGraphic.Shapes.Count < 3)
                return new CheckError(ModelCheckFailedMsg.LessShapes, -1);
            if (m_ModelGraphic.Connections.Count < 2)
                return new CheckError(ModelCheckFailedMsg.LessConnections, -1);
            if (tops.Count < 1)
                return new CheckError(ModelCheckFailedMsg.TopItemLessThan1, -1);
            if (mids.Count < 2)
                return new CheckError(ModelCheckFailedMsg.MidItemLessThan2, -1);
            if (bottoms.Count < 1)
                return new CheckError(ModelCheckFailedMsg.BottomItemLessThan1, -1);
            foreach (Shape shape in tops)
            {
                if (Lowers(shape).Count == 0)
                    return new CheckError(ModelCheckFailedMsg.NotAllTopItemConnected, shape.GetHashCode());
            }
            foreach (Shape shape in mids)
            {
                if (Uppers(shape).Count == 0)
                    return new CheckError(ModelCheckFailedMsg.NotAllMidItemConnectedTop, shape.GetHashCode());
                if (Lowers(shape).Count == 0)
                    return new CheckError(ModelCheckFailedMsg.NotAllMidItemConnectedBottom, shape.GetHashCode());
            }
            foreach (Shape shape in bottoms)
            {
                if (Uppers(shape).Count == 0)
                    return new CheckError(ModelCheckFailedMsg.NotAllBottomItemConnected, shape.GetHashCode());
            }
            ArrayList lays = MiddleLays(tops, mids);
            if (lays == null)
                return new CheckError(ModelCheckFailedMsg.DisorderedLay, -1);
            if (lays.Count > MaxMidLays)
                return new CheckError(ModelCheckFailedMsg.TooManyMidLay, -1);
            foreach (ArrayList lay in lays)
            {
                if (lay.Count > MaxItemsOfLay)
                    return new CheckError(ModelCheckFailedMsg.TooManyMidLayItems, -1);
            }
            foreach (Shape shape in m_ModelGraphic.Shapes)
            {
                if (Lowers(shape).Count > MaxChildren)
                    return new CheckError(ModelCheckFailedMsg.TooManyChild, true, shape.GetHashCode());
            }
            m_MainDoc.TopLay = tops;
            m_MainDoc.MiddleLay = lays;
            m_MainDoc.BottomLay = bottoms;
            return new CheckError(ModelCheckFailedMsg.ModelOk, -1);
        }

        // The criteria by layer: the first under the goals, each next one under the one before; null
        // when a criterion hangs under two layers or under a loop.
        private static ArrayList MiddleLays(ArrayList tops, ArrayList mids)
        {
            ArrayList lays = new ArrayList(), upper = tops;
            for (int placed = 0; placed < mids.Count; placed += upper.Count)
            {
                ArrayList lay = new ArrayList();
                foreach (Shape shape in mids)
                {
                    ArrayList uppers = Uppers(shape);
                    int under = 0;
                    foreach (Shape u in uppers)
                        under += upper.Contains(u) ? 1 : 0;
                    if (under == uppers.Count)
                        lay.Add(shape);
                    else if (under > 0)
                        return null;
                }
                if (lay.Count == 0)
                    return null;
                lays.Add(lay);
                upper = lay;
            }
            return lays;
        }

        // The elements linked under and over a shape.
        private static ArrayList Lowers(Shape shape)
        {
            ArrayList shapes = new ArrayList();
            foreach (Connection connection in shape.Connectors[AhpSurvey.BottomConnector].Connections)
                shapes.Add(connection.To.BelongsTo);
            return shapes;
        }

        private static ArrayList Uppers(Shape shape)
        {
            ArrayList shapes = new ArrayList();
            foreach (Connection connection in shape.Connectors["Top"].Connections)
                shapes.Add(connection.From.BelongsTo);
            return shapes;
        }

        /// <summary>
        /// Opens the matrix panel beside the canvas once the model passes its check; the Doc's
        /// matrices follow the model, and the selected element's (or the goal's) matrix is shown.
        /// </summary>
        public void ShowMatrixPanel()
        {
            CheckError check = CheckModel();
            if (check.Message != ModelCheckFailedMsg.ModelOk)
            {
                MessageBoxEx.Show(this, check.Message, ChangePageFailedMsg.InvalidateModelCheck, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            try
            {
                UpdateMatrixs();
            }
            catch (Exception)
            {
                // An element with one lower element has no pair to judge.
                MessageBoxEx.Show(this, ChangePageFailedMsg.InvalidateModel, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            m_MatrixPanel.Show();
            ShowSelectedMatrix();
        }

        // One matrix for each goal and criterion over its lower elements, keeping the judgements of
        // the pairs still in the model.
        private void UpdateMatrixs()
        {
            JudgementMatrixs jms = m_MainDoc.CreateJudgementMatrixs();
            for (int i = 0; m_MainDoc.Matrixs != null && i < jms.MatrixsCount; i++)
            {
                JudgementMatrix old = m_MainDoc.Matrixs.GetMatrixByUpperShapeID(jms[i].UpperShpaeid);
                for (int j = 0; old != null && j < jms[i].RelativeCount; j++)
                {
                    foreach (RelativeImportance r in old.RelativeMatrix)
                    {
                        if (r.ShapeID1 == jms[i].GetRelativeByIndex(j).ShapeID1 && r.ShapeID2 == jms[i].GetRelativeByIndex(j).ShapeID2)
                            jms[i].RelativeMatrix[j] = r;
                    }
                }
            }
            m_MainDoc.Matrixs = jms;
        }

        private void ShowSelectedMatrix()
        {
            if (!m_MatrixPanel.Visible)
                return;
            ShapeCollection selected = m_ModelGraphic.SelectedShapes;
            long id = selected.Count > 0 ? selected[0].ShapeID : ((Shape)m_MainDoc.TopLay[0]).ShapeID;
            JudgementMatrix jm = m_MainDoc.Matrixs.GetMatrixByUpperShapeID(id);
            if (jm == null)
                return;
            MatrixItem[] items = new MatrixItem[jm.LowerShapesCount];
            for (int i = 0; i < items.Length; i++)
            {
                long lower = jm.GetLowerShapeIdByIndex(i);
                items[i] = new MatrixItem(m_MainDoc.GetTextByShapeID(lower), lower, m_MainDoc.GetCommentByShapeID(lower));
            }
            m_MatrixInput.IsFuzzy = m_DetailInput.IsFuzzy = m_MainDoc.IsFuzzy;
            m_MatrixInput.UpperShapeID = id;
            m_MatrixInput.GoalText = m_MainDoc.GetTextByShapeID(id);
            m_MatrixInput.InitGridItems(items);
            foreach (RelativeImportance r in jm.RelativeMatrix)
            {
                if (r.Relative != -1 || r.IsDirectValue)
                    m_MatrixInput.SetGridItemValue(r.ShapeID1, r.ShapeID2, r.Relative, r.IsDirectValue, r.RelativeValueDirect, r.LowerRelative, r.UpperRelative, r.IsReadonly);
            }
            ShowDetail(jm);
            ShowConsistency(jm);
        }

        // The matrix as a list of pairs.
        private void ShowDetail(JudgementMatrix jm)
        {
            m_DetailInput.CleanListView();
            foreach (RelativeImportance r in jm.RelativeMatrix)
            {
                string text1 = m_MainDoc.GetTextByShapeID(r.ShapeID1), text2 = m_MainDoc.GetTextByShapeID(r.ShapeID2);
                m_DetailInput.InsertListRow(text1 + " - " + text2, jm.UpperShpaeid, r.ShapeID1, r.ShapeID2, text1, text2, r.Relative, null, r.IsReadonly);
            }
        }

        // A judgement entered in either view goes to the Doc's matrix; the other view follows.
        private bool SetRelative(object sender, long upper, long id1, long id2, int relative, int lowerValue, int upperValue)
        {
            JudgementMatrix jm = m_MainDoc.Matrixs.GetMatrixByUpperShapeID(upper);
            jm.SetRelative(id1, id2, relative, lowerValue, upperValue);
            jm.SetIsIsDirectValue(id1, id2, false);
            m_MainDoc.Dirty = true;
            if (sender == m_DetailInput)
                m_MatrixInput.SetGridItemValue(id1, id2, relative, false, "", lowerValue, upperValue);
            else
                ShowDetail(jm);
            ShowConsistency(jm);
            return false;
        }

        // The consistency of a matrix whose pairs are all judged: its CR, and when it is not
        // consistent, the pair whose judgement departs most from the ratio of the two weights marked.
        private void ShowConsistency(JudgementMatrix jm)
        {
            JudgeMatrix matrix = (JudgeMatrix)jm;
            int n = matrix.LowerShapeCount, row = 0, col = 0;
            double worst = -1;
            bool judged = true;
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                {
                    double value = matrix.GetMatrixValueByIndex(i, j);
                    double departure = Math.Abs(Math.Log(value * matrix.GetWeightinessScaleByIndex(j) / matrix.GetWeightinessScaleByIndex(i)));
                    judged &= value != -1;
                    if (departure > worst)
                    {
                        worst = departure;
                        row = i;
                        col = j;
                    }
                }
            m_MatrixInput.ClearMaxInfluencedItem(n);
            if (!judged || matrix.ConsistentState == MatrixConsistentState.NA)
            {
                m_ConsistencyLabel.Text = MatrixConsistent.NA;
                return;
            }
            bool consistent = matrix.ConsistentState == MatrixConsistentState.Consistent;
            m_ConsistencyLabel.Text = "CR = " + matrix.CR.ToString("0.0000") + "  " + (consistent ? MatrixConsistent.Consistence : MatrixConsistent.NotConsistence);
            if (!consistent)
                m_MatrixInput.SetMaxNormalItem(row, col + 1);
        }

        /// <summary>
        /// Whether the judgements order the elements without contradiction: when a is preferred to
        /// or equal with b and b to c, a is preferred to c, as strongly as the stronger of the two;
        /// pairs not judged yet are passed over.
        /// </summary>
        public bool CheckMatrixOrderConsistency(JudgementMatrix jm)
        {
            int n = jm.LowerShapesCount;
            int?[,] order = new int?[n, n];
            for (int i = 0; i < n; i++)
                order[i, i] = 0;
            foreach (RelativeImportance r in jm.RelativeMatrix)
            {
                int i = jm.LowerShapeids.IndexOf(r.ShapeID1), j = jm.LowerShapeids.IndexOf(r.ShapeID2);
                if (r.Relative == -1)
                    continue;
                order[i, j] = r.Relative == 1 ? 0 : Math.Sign(r.Relative);
                order[j, i] = -order[i, j];
            }
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    for (int k = 0; k < n; k++)
                    {
                        if (order[i, j] >= 0 && order[j, k] >= 0 && order[i, k] != null && order[i, k] != Math.Max(order[i, j].Value, order[j, k].Value))
                            return false;
                    }
            return true;
        }

        // The calculation's settings: the PSO weighting and its precision, the weighting method
        // (AhpCtrl.MatrixCalcMethod: EM = 0, PSO = 1) and the eigenvector method's precision.
        public bool UsingPSO { get; set; }

        public int PreciseLevelPSO { get; set; } = 2;

        public int MatrixCalcMethod { get; set; } = global::AhpCtrl.MatrixCalcMethod.EM;

        public double EMPrecise { get; set; } = 1e-5;

        /// <summary>
        /// The last calculation of the whole model; null before one has succeeded.
        /// </summary>
        public JudgeMatrixs CalcJudgeMatrixs { get; private set; }

        /// <summary>
        /// The alternatives' global weights from the last calculation.
        /// </summary>
        public List<TextValuePair> CalcResults { get; private set; }

        /// <summary>
        /// The global weights of the criteria of each middle layer from the last calculation.
        /// </summary>
        public List<List<TextValuePair>> MiddleLayWeightsResult { get; private set; }

        /// <summary>
        /// Checks the model, then calculates over the Doc's matrices (in a group decision, the
        /// current expert's, as the editor shows them) and keeps the result. A model that fails its
        /// check, a matrix not wholly judged or a matrix whose CR is 0.1 or more is named in a
        /// message, and false is returned.
        /// </summary>
        public bool Calculate()
        {
            CalcJudgeMatrixs = null;
            CheckError check = CheckModel();
            if (check.Message != ModelCheckFailedMsg.ModelOk)
                return Failed(check.Message, ChangePageFailedMsg.InvalidateModelCheck);
            try
            {
                UpdateMatrixs();
            }
            catch (Exception)
            {
                return Failed(ChangePageFailedMsg.InvalidateModel, MessageBoxCaption.Error);
            }
            for (int i = 0; i < m_MainDoc.Matrixs.MatrixsCount; i++)
            {
                foreach (RelativeImportance r in m_MainDoc.Matrixs[i].RelativeMatrix)
                {
                    if (r.Relative == -1 && !r.IsDirectValue)
                        return Failed(MatrixCheckFaildMsg.ScaleOfValueLackNeedAutoFill + "\n" + m_MainDoc.GetTextByShapeID(m_MainDoc.Matrixs[i].UpperShpaeid), ChangePageFailedMsg.InvalidateMatrixCheck);
                }
            }
            JudgeMatrixs jms = CalWeighingForSubTree(((Shape)m_MainDoc.TopLay[0]).ShapeID, false, false, false, -1L, null);
            string inconsistent = "";
            for (int i = 0; i < jms.Count; i++)
            {
                if (jms[i].ConsistentState == MatrixConsistentState.NoConsistent)
                    inconsistent += "\n" + m_MainDoc.GetTextByShapeID(jms[i].UpperShapeID) + ": CR = " + jms[i].CR.ToString("0.0000");
            }
            if (inconsistent != "")
                return Failed(ChangePageFailedMsg.NonConsistentMatrix + inconsistent, ChangePageFailedMsg.InvalidateMatrixCheck);
            CalcResults = new List<TextValuePair>();
            foreach (AssistantCtrl.ResultItem ri in jms.FinalResults)
                CalcResults.Add(new TextValuePair(ri.ShapeID, ri.Text, ri.Value));
            MiddleLayWeightsResult = new List<List<TextValuePair>>();
            foreach (ArrayList lay in m_MainDoc.MiddleLay)
            {
                List<TextValuePair> weights = new List<TextValuePair>();
                foreach (Shape shape in lay)
                    weights.Add(new TextValuePair(shape.ShapeID, shape.Text, jms.GetMatrixByShapeID(shape.ShapeID).WeightinessToGoal));
                MiddleLayWeightsResult.Add(weights);
            }
            CalcJudgeMatrixs = jms;
            return true;
        }

        private bool Failed(string message, string caption)
        {
            MessageBoxEx.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Calculates the weights of the elements under id: one JudgeMatrix of each of the Doc's
        /// matrices (isAdjustMatrix and isGenLackValue are handed to it), the model's tree and its
        /// alternatives; with isSpecial, the weights of upperId's matrix are the pairs' instead of
        /// its own. The results carry the elements' texts.
        /// </summary>
        public JudgeMatrixs CalWeighingForSubTree(long id, bool isAdjustMatrix, bool isGenLackValue, bool isSpecial, long upperId, List<ShapeIDWeightPair> pairs)
        {
            long[] bottoms = new long[m_MainDoc.BottomLay.Count];
            for (int i = 0; i < bottoms.Length; i++)
                bottoms[i] = ((Shape)m_MainDoc.BottomLay[i]).ShapeID;
            JudgeMatrixs jms = new JudgeMatrixs(m_MainDoc.Matrixs.MatrixsCount, id, hierarchyModelCtrl.GlacialTreeView, bottoms);
            for (int i = 0; i < m_MainDoc.Matrixs.MatrixsCount; i++)
            {
                JudgementMatrix source = m_MainDoc.Matrixs[i];
                JudgeMatrix jm = new JudgeMatrix(source.UpperShpaeid, source, ScaleType.Normal19, isAdjustMatrix, isGenLackValue);
                jm.CalWeightiness(UsingPSO, PreciseLevelPSO, MatrixCalcMethod, EMPrecise);
                jms.AddMatrix(jm);
            }
            jms.CalculateTheFinalResult(isSpecial, upperId, pairs);
            foreach (AssistantCtrl.ResultItem ri in jms.FinalResults)
                ri.Text = m_MainDoc.GetTextByShapeID(ri.ShapeID);
            return jms;
        }

        /// <summary>
        /// Shows the last calculation: the alternatives by their global weights, and the CR of
        /// each matrix.
        /// </summary>
        public void ShowCalcResults()
        {
            List<TextValuePair> ranking = new List<TextValuePair>(CalcResults);
            ranking.Sort(delegate (TextValuePair x, TextValuePair y) { return y.Value.CompareTo(x.Value); });
            string text = Zh ? "方案排序" : "Ranking of the alternatives";
            foreach (TextValuePair pair in ranking)
                text += "\n" + pair.Text + "  " + pair.Value.ToString("0.0000");
            text += "\n";
            for (int i = 0; i < CalcJudgeMatrixs.Count; i++)
                text += "\n" + m_MainDoc.GetTextByShapeID(CalcJudgeMatrixs[i].UpperShapeID) + "  CR = " + CalcJudgeMatrixs[i].CR.ToString("0.0000");
            MessageBoxEx.Show(this, text, MessageBoxCaption.Hint, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool IsRootNode(long id)
        {
            foreach (TreeNode node in hierarchyModelCtrl.GlacialTreeView.Nodes)
            {
                if ((long)node.Tag == id)
                    return true;
            }
            return false;
        }

        public string GetIndexNameByID(long id)
        {
            return hierarchyModelCtrl.GetIndexNameByID(id);
        }

        public string GetNodeText(long id)
        {
            return hierarchyModelCtrl.GetIndexNameByID(id);
        }

        public string GetNodeName(long id)
        {
            return hierarchyModelCtrl.GetIndexNameByID(id);
        }

        // The texts of the control's dialogs, from the hidden-string table.
        public string GetAHPLocalText(int id)
        {
            return R6mBuvexa2I4lPHXtU.XHubtwtPYa(id);
        }

        // The Doc's layers (they name the model's shapes and lead its matrices): the shapes of each kind.
        private void SetLayers()
        {
            m_MainDoc.TopLay = ShapesOf(TSSchemeFrom.TopText);
            m_MainDoc.MiddleLay = new ArrayList { ShapesOf(TSSchemeFrom.MiddleText) };
            m_MainDoc.BottomLay = ShapesOf(TSSchemeFrom.BottomText);
        }

        // The shapes of one kind, in canvas order.
        private ArrayList ShapesOf(string kind)
        {
            ArrayList shapes = new ArrayList();
            foreach (Shape shape in m_ModelGraphic.Shapes)
            {
                if (kind.Equals(shape.Tag))
                    shapes.Add(shape);
            }
            return shapes;
        }

        private string AskFile(FileDialog dialog, string filter)
        {
            using (dialog)
            {
                dialog.Filter = filter;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void Try(MethodInvoker job, string failed)
        {
            try
            {
                job();
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, failed + "\n" + e.Message, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // A small dialog for a text (and a choice when one is given); null when it is cancelled.
        private string Ask(string title, string text, bool password, ComboBox choice)
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox { Text = text, UseSystemPasswordChar = password, Dock = DockStyle.Top };
                Button ok = new Button { Text = Zh ? "确定" : "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = title;
                form.ClientSize = new Size(260, choice == null ? 56 : 80);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(box);
                if (choice != null)
                {
                    choice.Dock = DockStyle.Top;
                    choice.DropDownStyle = ComboBoxStyle.DropDownList;
                    form.Controls.Add(choice);
                }
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
