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
using AhpCtrl.UndoRedo;
using Common;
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
            InitToolsAndUndo();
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
            ForgetSteps();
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
            ForgetSteps();
            if (m_MainDoc.Encrypted)
            {
                m_ModelGraphic.Hide();
                bool verified = m_MainDoc.VerifyPassword(Ask(Zh ? "请输入文档的密码" : "The document's password", "", true, null));
                m_ModelGraphic.Show();
                if (!verified)
                {
                    NewFile();
                    MessageBoxEx.Show(FileOperMsg.VerifyPwdFailed, MessageBoxCaption.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            ShowModel();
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
                Try(delegate { m_MainDoc.ImportEME(new List<string>(dialog.FileNames), m_ModelGraphic); ForgetSteps(); ShowModel(); }, FileOperMsg.CannotOpenFile);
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
        /// Writes the FCE factor file of the last calculation: the weights and the model picture.
        /// </summary>
        public void SaveFceFactors()
        {
            string path = AskFile(new SaveFileDialog(), Zh ? "模糊评价因素|*.xml" : "FCE factors|*.xml");
            if (path != null)
                Try(delegate { DA.FCEFactor.Save(path, this); }, FileOperMsg.CannotSaveFile);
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
            Record(UndoRedoType.AddItem).Add(ItemOf(shape));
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
            Record(UndoRedoType.AddConn).Add(new ItemUndoRedo { FromShapeID = upper.ShapeID, ToShapeID = lower.ShapeID });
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
            SetItemText(shape, text, false);
        }

        /// <summary>
        /// Deletes the selected elements with their links.
        /// </summary>
        public void DeleteSelectedItems()
        {
            RecordDelete();
            foreach (Shape shape in new ArrayList(m_ModelGraphic.SelectedShapes))
                shape.Delete();
            ModelChanged();
        }

        // The canvas tools (FormToolsPanel2 through EventAgency, a clipboard) and undo/redo of the
        // canvas edits (UndoRedoEntity steps with the shapes and links they touch).
        private Stack<UndoRedoEntity> m_UndoSteps = new Stack<UndoRedoEntity>();
        private Stack<UndoRedoEntity> m_RedoSteps = new Stack<UndoRedoEntity>();
        // The step that the edits of a paste join; null when each edit is its own step.
        private UndoRedoEntity m_Recording;
        // The place and size of each shape when a mouse button went down on the canvas.
        private Dictionary<Shape, RectangleF> m_Bounds;
        private FormToolsPanel2 m_ToolsPanel;
        // The element the tool panel was opened over: Connect links the other selected ones under it.
        private Shape m_ToolsTarget;

        /// <summary>
        /// What Copy and Cut put on the clipboard of the canvas, one DataItemForClipboard per element;
        /// the pages share it.
        /// </summary>
        public static readonly ArrayList ClipboardItems = new ArrayList();

        private void InitToolsAndUndo()
        {
            m_ModelGraphic.MouseDown += delegate
            {
                m_Bounds = new Dictionary<Shape, RectangleF>();
                foreach (Shape shape in m_ModelGraphic.Shapes)
                    m_Bounds[shape] = shape.Rectangle;
            };
            m_ModelGraphic.MouseUp += CanvasMouseUp;
            // The panel goes when the pointer moves far from it.
            m_ModelGraphic.MouseMove += delegate (object sender, MouseEventArgs e)
            {
                if (m_ToolsPanel == null || !m_ToolsPanel.Visible)
                    return;
                Point at = m_ModelGraphic.PointToScreen(e.Location);
                Rectangle panel = m_ToolsPanel.Bounds;
                if (Math.Sqrt(Math.Pow(at.X - panel.X - panel.Width / 2, 2) + Math.Pow(at.Y - panel.Y - panel.Height / 2, 2)) > ToolsPanelPara.MaxDistance)
                {
                    m_ToolsPanel.OpenMenu(false);
                    m_ToolsPanel.Hide();
                }
            };
            EventAgency.sendEvent += CarryOut;
        }

        protected override void Dispose(bool disposing)
        {
            EventAgency.sendEvent -= CarryOut;
            if (disposing && m_ToolsPanel != null)
                m_ToolsPanel.Dispose();
            base.Dispose(disposing);
        }

        // A shape moved or resized with the mouse is one step; a right click opens the tool panel over
        // the element under the pointer.
        private void CanvasMouseUp(object sender, MouseEventArgs e)
        {
            UndoRedoEntity step = null;
            foreach (Shape shape in m_ModelGraphic.Shapes)
            {
                RectangleF old;
                if (m_Bounds == null || !m_Bounds.TryGetValue(shape, out old) || old == shape.Rectangle)
                    continue;
                ItemUndoRedo item = ItemOf(shape);
                item.OldLocation = old.Location;
                item.OldItemSize = old.Size;
                (step = step ?? Record(UndoRedoType.MoveResizeItems)).Add(item);
            }
            m_Bounds = null;
            if (e.Button != MouseButtons.Right)
                return;
            PointF p = new PointF((e.X - m_ModelGraphic.AutoScrollPosition.X) / m_ModelGraphic.Zoom, (e.Y - m_ModelGraphic.AutoScrollPosition.Y) / m_ModelGraphic.Zoom);
            Shape target = null;
            foreach (Shape shape in m_ModelGraphic.Shapes)
                target = shape.Hit(p) ? shape : target;
            ShowToolsPanel(target);
        }

        /// <summary>
        /// Opens the tool panel over the first selected element.
        /// </summary>
        public void ShowToolsPanel()
        {
            ShowToolsPanel(m_ModelGraphic.SelectedShapes.Count > 0 ? m_ModelGraphic.SelectedShapes[0] : null);
        }

        /// <summary>
        /// Opens the tool panel over an element (at the pointer when there is none), translucent until
        /// the pointer comes to it; Connect is offered when other elements are selected.
        /// </summary>
        public void ShowToolsPanel(Shape target)
        {
            if (m_ToolsPanel == null)
            {
                m_ToolsPanel = new FormToolsPanel2();
                m_ToolsPanel.Owner = FindForm();
            }
            m_ToolsTarget = target;
            if (target != null && OthersSelected().Count > 0)
                m_ToolsPanel.ShowMultiConnButton();
            else
                m_ToolsPanel.HideMultiConnButton();
            Point at = target == null ? Cursor.Position : m_ModelGraphic.PointToScreen(new Point((int)((target.Location.X + target.Width / 2) * m_ModelGraphic.Zoom) + m_ModelGraphic.AutoScrollPosition.X, (int)((target.Location.Y + target.Height / 2) * m_ModelGraphic.Zoom) + m_ModelGraphic.AutoScrollPosition.Y));
            m_ToolsPanel.Location = new Point(at.X - m_ToolsPanel.Width / 2, at.Y - m_ToolsPanel.Height / 2);
            m_ToolsPanel.Opacity = 0.6;
            m_ToolsPanel.Show();
            m_ToolsPanel.OpenMenu(true);
        }

        private ArrayList OthersSelected()
        {
            ArrayList others = new ArrayList(m_ModelGraphic.SelectedShapes);
            others.Remove(m_ToolsTarget);
            return others;
        }

        // The messages go to every page; the page whose panel is open carries them out.
        private void CarryOut(ToolPanelMessage msgType)
        {
            if (m_ToolsPanel == null || !m_ToolsPanel.Visible)
                return;
            m_ToolsPanel.Hide();
            switch (msgType)
            {
                case ToolPanelMessage.ConnectionAllSelectedItemToAItems:
                    foreach (Shape shape in OthersSelected())
                    {
                        if (!Connect(m_ToolsTarget, shape))
                            break;
                    }
                    break;
                case ToolPanelMessage.DeleteAllSelectedItems:
                    DeleteSelectedItems();
                    break;
                case ToolPanelMessage.CopySelectedItems:
                    CopySelectedItems();
                    break;
                case ToolPanelMessage.CutSelectedItems:
                    CopySelectedItems();
                    DeleteSelectedItems();
                    break;
            }
        }

        public void CopySelectedItems()
        {
            ClipboardItems.Clear();
            foreach (Shape shape in m_ModelGraphic.SelectedShapes)
                ClipboardItems.Add(new DataItemForClipboard((string)shape.Tag, shape.Location, shape.Text));
        }

        /// <summary>
        /// Adds the elements on the clipboard a grid step from where they were copied, as one step.
        /// </summary>
        public void Paste()
        {
            if (ClipboardItems.Count == 0)
                return;
            m_Recording = Record(UndoRedoType.AddItemsAndConns);
            foreach (DataItemForClipboard data in ClipboardItems)
            {
                Shape shape = AddItem(data.Type, data.Text);
                if (shape == null)
                    break;
                shape.Location = new PointF(data.Location.X + m_ModelGraphic.GridSize, data.Location.Y + m_ModelGraphic.GridSize);
                m_Recording[m_Recording.Count - 1].Location = shape.Location;
            }
            if (m_Recording.Count == 0)
                m_UndoSteps.Pop();
            m_Recording = null;
            m_ModelGraphic.InvalidateCanvas();
        }

        public void CommentSelectedItem()
        {
            if (m_ModelGraphic.SelectedShapes.Count == 0)
                return;
            Shape shape = m_ModelGraphic.SelectedShapes[0];
            string text = Ask(Zh ? "注释" : "Comment", shape.ShapeComment, false, null);
            if (text != null)
                SetItemText(shape, text, true);
        }

        /// <summary>
        /// Changes the text of an element, or its comment.
        /// </summary>
        public void SetItemText(Shape shape, string text, bool comment)
        {
            ItemUndoRedo item = ItemOf(shape);
            item.OldItemtext = comment ? shape.ShapeComment : shape.Text;
            item.ItemText = text;
            Record(comment ? UndoRedoType.ChangeItemCommentText : UndoRedoType.ChangeItemText).Add(item);
            if (comment)
                shape.ShapeComment = text;
            else
                shape.Text = text;
            m_ModelGraphic.Invalidate();
            ModelChanged();
        }

        /// <summary>
        /// Takes the last edit back; the judgements go back to those before the last edit (the Doc
        /// keeps one level), into matrices that follow the model again, so an element brought back
        /// gets its own judgements back too.
        /// </summary>
        public void Undo()
        {
            if (m_UndoSteps.Count == 0)
                return;
            UndoRedoEntity step = m_UndoSteps.Pop();
            step.CallMeAfterUndo();
            m_RedoSteps.Push(step);
            if (m_MainDoc.Matrixs != null && CheckModel().Message == ModelCheckFailedMsg.ModelOk)
            {
                try
                {
                    UpdateMatrixs();
                }
                catch (Exception)
                {
                    // An element with one lower element has no matrix; the Doc's stay as they are.
                }
            }
            m_MainDoc.RestoreMatrixAndExperts();
            ModelChanged();
        }

        // Done again, an edit keeps the judgements as they are, as a new edit does, for the Undo after it.
        public void Redo()
        {
            if (m_RedoSteps.Count == 0)
                return;
            m_MainDoc.SaveMatrixAndExperts();
            UndoRedoEntity step = m_RedoSteps.Pop();
            step.CallMeAfterRedo();
            m_UndoSteps.Push(step);
            ModelChanged();
        }

        /// <summary>
        /// The kind of the step Undo takes back (Redo does again), in the UI's language; null when there is none.
        /// </summary>
        public string UndoOperateType
        {
            get { return m_UndoSteps.Count > 0 ? m_UndoSteps.Peek().OperateType : null; }
        }

        public string RedoOperateType
        {
            get { return m_RedoSteps.Count > 0 ? m_RedoSteps.Peek().OperateType : null; }
        }

        // A new step, after the Doc has kept the judgements as they are; a new step ends the redos.
        private UndoRedoEntity Record(UndoRedoType type)
        {
            if (m_Recording != null)
                return m_Recording;
            m_MainDoc.SaveMatrixAndExperts();
            UndoRedoEntity step = new UndoRedoEntity(type, 6);
            step.CallMeAfterUndo = delegate { Replay(step, type, false); };
            step.CallMeAfterRedo = delegate { Replay(step, type, true); };
            m_UndoSteps.Push(step);
            m_RedoSteps.Clear();
            return step;
        }

        private void ForgetSteps()
        {
            m_UndoSteps.Clear();
            m_RedoSteps.Clear();
        }

        private void RecordDelete()
        {
            if (m_ModelGraphic.SelectedShapes.Count == 0)
                return;
            UndoRedoEntity step = Record(UndoRedoType.DelItemsAndConns);
            ArrayList links = new ArrayList();
            foreach (Shape shape in m_ModelGraphic.SelectedShapes)
            {
                step.Add(ItemOf(shape));
                foreach (Connector connector in shape.Connectors)
                {
                    foreach (Connection connection in connector.Connections)
                    {
                        if (!links.Contains(connection))
                            links.Add(connection);
                    }
                }
            }
            // The links after the shapes, so that the shapes are back when they are put back.
            foreach (Connection connection in links)
                step.Add(new ItemUndoRedo { FromShapeID = connection.From.BelongsTo.ShapeID, ToShapeID = connection.To.BelongsTo.ShapeID });
        }

        private static ItemUndoRedo ItemOf(Shape shape)
        {
            SizeF size = new SizeF(shape.Width, shape.Height);
            return new ItemUndoRedo { ShapeID = shape.ShapeID, ItemType = (string)shape.Tag, ItemText = shape.Text, ItemColor = shape.ShapeColor, ItemTextFont = shape.Font, Location = shape.Location, ItemSize = size, OldLocation = shape.Location, OldItemSize = size };
        }

        // Does a step again (redo) or takes it back: the shapes and links of an add or a delete are
        // put back or taken off; the others get their new or old place, size or text.
        private void Replay(UndoRedoEntity step, UndoRedoType type, bool redo)
        {
            bool present = redo != (type == UndoRedoType.DelItemsAndConns);
            for (int i = 0; i < step.Count; i++)
            {
                ItemUndoRedo item = step[i];
                Shape shape = ShapeByID(item.ShapeID), from = ShapeByID(item.FromShapeID), to = ShapeByID(item.ToShapeID);
                if (type == UndoRedoType.MoveResizeItems)
                {
                    shape.Location = redo ? item.Location : item.OldLocation;
                    shape.Width = redo ? item.ItemSize.Width : item.OldItemSize.Width;
                    shape.Height = redo ? item.ItemSize.Height : item.OldItemSize.Height;
                }
                else if (type == UndoRedoType.ChangeItemText)
                    shape.Text = redo ? item.ItemText : item.OldItemtext;
                else if (type == UndoRedoType.ChangeItemCommentText)
                    shape.ShapeComment = redo ? item.ItemText : item.OldItemtext;
                else if (item.ShapeID != -1 && present)
                {
                    int layer = Array.IndexOf(Kinds, item.ItemType);
                    shape = m_ModelGraphic.AddBasicShape(ShapeTypes[layer], item.ItemText, item.Location);
                    shape.ShapeID = item.ShapeID;
                    shape.Tag = item.ItemType;
                    shape.ShapeColor = item.ItemColor;
                    shape.TextColor = new Color[] { m_MainDoc.TopTextColor, m_MainDoc.MidTextColor, m_MainDoc.BottomTextColor }[layer];
                    shape.Font = item.ItemTextFont;
                    shape.Width = item.ItemSize.Width;
                    shape.Height = item.ItemSize.Height;
                }
                else if (item.ShapeID != -1)
                    shape.Delete();
                else if (present)
                    m_ModelGraphic.AddConnection(from.Connectors[AhpSurvey.BottomConnector], to.Connectors["Top"], false).LineEnd = ConnectionEnd.LeftFilledArrow;
                else if (from != null && to != null)
                {
                    // A link whose shape went with a deleted shape is gone already.
                    foreach (Connection connection in from.Connectors[AhpSurvey.BottomConnector].Connections)
                    {
                        if (connection.To.BelongsTo == to)
                        {
                            connection.Delete();
                            break;
                        }
                    }
                }
            }
            m_ModelGraphic.InvalidateCanvas();
        }

        private Shape ShapeByID(long id)
        {
            foreach (Shape shape in m_ModelGraphic.Shapes)
            {
                if (shape.ShapeID == id)
                    return shape;
            }
            return null;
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
            ShowMatrixPanel(-1L);
        }

        // Shows the matrix of the element upper, or when it is -1 of the selected element.
        public void ShowMatrixPanel(long upper)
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
            ShowSelectedMatrix(upper);
        }

        // One matrix for each goal and criterion over its lower elements, keeping the judgements of
        // the pairs still in the model.
        private void UpdateMatrixs()
        {
            JudgementMatrixs jms = m_MainDoc.CreateJudgementMatrixs();
            for (int i = 0; m_MainDoc.Matrixs != null && i < jms.MatrixsCount; i++)
            {
                JudgementMatrix old = m_MainDoc.Matrixs.GetMatrixByUpperShapeID(jms[i].UpperShpaeid);
                jms[i].IsAdjustMatrix = old != null && old.IsAdjustMatrix;
                jms[i].IsGenLackValue = old != null && old.IsGenLackValue;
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

        // The matrices the panel shows: the current expert's in a group decision (picked in the
        // comparison of the experts), else the Doc's own.
        private JudgementMatrixs ShownMatrixs
        {
            get
            {
                int i = m_MainDoc.CurrentExpertIndex;
                return i >= 0 && i < m_MainDoc.Experts.Count ? ((Expert)m_MainDoc.Experts[i]).Matrixs : m_MainDoc.Matrixs;
            }
        }

        private void ShowSelectedMatrix(long upper = -1L)
        {
            if (!m_MatrixPanel.Visible)
                return;
            ShapeCollection selected = m_ModelGraphic.SelectedShapes;
            long id = upper != -1L ? upper : selected.Count > 0 ? selected[0].ShapeID : ((Shape)m_MainDoc.TopLay[0]).ShapeID;
            JudgementMatrix jm = ShownMatrixs.GetMatrixByUpperShapeID(id);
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
                m_DetailInput.InsertListRow(text1 + " - " + text2, jm.UpperShpaeid, r.ShapeID1, r.ShapeID2, text1, text2, r.IsDirectValue ? CommonStaticCalc.Str2Double(r.RelativeValueDirect) : r.Relative, null, r.IsReadonly);
            }
        }

        // A judgement entered in either view goes to the Doc's matrix; the other view follows.
        private bool SetRelative(object sender, long upper, long id1, long id2, int relative, int lowerValue, int upperValue)
        {
            JudgementMatrix jm = ShownMatrixs.GetMatrixByUpperShapeID(upper);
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

        /// <summary>
        /// Fills the unjudged pairs of the matrix in the panel (Common.FillLackSwarm, each value in
        /// 1/9..9) once the question is answered yes, as typed-in values; refused with fewer
        /// judgements than elements less one, and not kept when the matrix is still inconsistent.
        /// </summary>
        public void FillLackMatrix()
        {
            JudgementMatrix jm = PanelMatrix();
            double[][] m = jm == null ? null : Values(jm);
            int lack = 0;
            for (int i = 0; m != null && i < m.Length; i++)
                for (int j = i + 1; j < m.Length; j++)
                    lack += m[i][j] == -1 ? 1 : 0;
            if (lack == 0)
                return;
            if (jm.RelativeCount - lack < m.Length - 1)
            {
                Failed(MatrixCheckFaildMsg.ScaleOfValueLackCannotAutoFill, MessageBoxCaption.Error);
                return;
            }
            if (MessageBoxEx.Show(this, MatrixCheckFaildMsg.IfGenerateLackMatrix, MessageBoxCaption.Hint, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            double[] max = new double[lack], min = new double[lack];
            for (int k = 0; k < lack; k++)
            {
                max[k] = 9;
                min[k] = 1.0 / 9;
            }
            // FillLackParticle's c1, c2 and speed; 0 generations: the swarm's own limits by the number
            // missing; its default precision. The population has no default in the code: 30.
            FillLackSwarm swarm = new FillLackSwarm(m, 30, 0, 0, 0.9, 1.2, 2.0, max, min, 0.0001);
            swarm.Start();
            if (swarm.Consistence < 0.1)
                SetDirectValues(jm, swarm.ResultMatrix, true);
            else
                Failed(AdjustOrFillFailedMessage.FillFailed, MessageBoxCaption.Error);
        }

        /// <summary>
        /// Adjusts the inconsistent matrix in the panel (Common.AdjustSwarm: the least change that
        /// brings its CR under 0.1, each value in 1/9..9) and keeps it as typed-in values.
        /// </summary>
        public void AdjustMatrix()
        {
            JudgementMatrix jm = PanelMatrix();
            if (jm == null)
                return;
            double[][] m = Values(jm);
            foreach (double[] row in m)
            {
                if (Array.IndexOf(row, -1.0) >= 0)
                {
                    Failed(MatrixCheckFaildMsg.ScaleOfValueLackNeedAutoFill, MessageBoxCaption.Error);
                    return;
                }
            }
            if (((JudgeMatrix)jm).ConsistentState != MatrixConsistentState.NoConsistent)
            {
                Failed(AdjustOrFillFailedMessage.AccpetableMatrixCannotAdjust, MessageBoxCaption.Error);
                return;
            }
            // AdjustSwarm's own defaults (generations, precision, weight of consistency, CR 0.1) and
            // FillLackParticle's c1, c2 and speed; the range is the whole scale, the population 30.
            // The swarm's CR is the geometric mean's, mostly below the eigenvector's that the
            // calculation tests, so its target is lowered by 0.01 until the values kept pass.
            for (int k = 10; k > 0 && ((JudgeMatrix)jm).ConsistentState == MatrixConsistentState.NoConsistent; k--)
            {
                AdjustSwarm swarm = new AdjustSwarm(m, 30, 300, 20, 0.9, 1.2, 2.0, 9, 0.0001, 10, k / 100.0);
                swarm.Start();
                if (swarm.Consistence < k / 100.0)
                    SetDirectValues(jm, swarm.ResultMatrix, false);
            }
            if (((JudgeMatrix)jm).ConsistentState == MatrixConsistentState.NoConsistent)
                Failed(AdjustOrFillFailedMessage.AdjFailedUsingChangeMinAlgorithm, MessageBoxCaption.Error);
        }

        // The matrix shown in the panel, which is opened first; null when the model fails its check.
        private JudgementMatrix PanelMatrix()
        {
            if (!m_MatrixPanel.Visible)
                ShowMatrixPanel();
            return m_MatrixPanel.Visible ? ShownMatrixs.GetMatrixByUpperShapeID(m_MatrixInput.UpperShapeID) : null;
        }

        private static double[][] Values(JudgementMatrix jm)
        {
            JudgeMatrix matrix = (JudgeMatrix)jm;
            double[][] m = new double[matrix.LowerShapeCount][];
            for (int i = 0; i < m.Length; i++)
            {
                m[i] = new double[m.Length];
                for (int j = 0; j < m.Length; j++)
                    m[i][j] = matrix.GetMatrixValueByIndex(i, j);
            }
            return m;
        }

        // The filled (or all) pairs take the swarm's values as typed-in values; the panel shows them.
        private void SetDirectValues(JudgementMatrix jm, double[][] result, bool filled)
        {
            foreach (RelativeImportance r in jm.RelativeMatrix)
            {
                if (filled && (r.Relative != -1 || r.IsDirectValue))
                    continue;
                r.RelativeValueDirect = result[jm.LowerShapeids.IndexOf(r.ShapeID1)][jm.LowerShapeids.IndexOf(r.ShapeID2)].ToString("0.####");
                r.IsDirectValue = true;
            }
            jm.IsGenLackValue |= filled;
            jm.IsAdjustMatrix |= !filled;
            m_MainDoc.Dirty = true;
            ShowSelectedMatrix();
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
        /// Checks the model, then calculates over the Doc's own matrices and keeps the result. A model that fails its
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
            return CalWeighingForSubTree(m_MainDoc.Matrixs, id, isAdjustMatrix, isGenLackValue, isSpecial, upperId, pairs, null);
        }

        // The same over other matrices (an expert's), each reported to progress before it is calculated.
        internal JudgeMatrixs CalWeighingForSubTree(JudgementMatrixs matrixs, long id, bool isAdjustMatrix, bool isGenLackValue, bool isSpecial, long upperId,
            List<ShapeIDWeightPair> pairs, MultiThreadCalc.SingleCalcMatrixProgressDelegate progress)
        {
            long[] bottoms = new long[m_MainDoc.BottomLay.Count];
            for (int i = 0; i < bottoms.Length; i++)
                bottoms[i] = ((Shape)m_MainDoc.BottomLay[i]).ShapeID;
            JudgeMatrixs jms = new JudgeMatrixs(matrixs.MatrixsCount, id, hierarchyModelCtrl.GlacialTreeView, bottoms);
            for (int i = 0; i < matrixs.MatrixsCount; i++)
            {
                JudgementMatrix source = matrixs[i];
                if (progress != null)
                    progress(i + 1, matrixs.MatrixsCount, source.UpperShpaeid);
                JudgeMatrix jm = new JudgeMatrix(source.UpperShpaeid, source, ScaleType.Normal19, isAdjustMatrix, isGenLackValue);
                jm.CalWeightiness(UsingPSO, PreciseLevelPSO, MatrixCalcMethod, EMPrecise);
                jms.AddMatrix(jm);
            }
            jms.CalculateTheFinalResult(isSpecial, upperId, pairs);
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
