using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using AhpCtrl.Document;
using FormulationAndSchemeCtrl;

namespace AhpCtrl
{
    /// <summary>
    /// The central control: the model document (MainDoc) and the canvas that shows the model
    /// (ModelGraphic), with the file jobs of the model.
    /// </summary>
    public class AhpCtrl : UserControl
    {
        private Doc m_MainDoc;
        private GraphControl m_ModelGraphic;

        /// <param name="licenseType">the edition the start decided (-1: the free edition)</param>
        public AhpCtrl(int licenseType)
        {
            LicenseType = licenseType;
            // The first commit has one expert limit, Doc's own default, and none per edition.
            m_MainDoc = new Doc(5);
            m_ModelGraphic = new GraphControl();
            m_ModelGraphic.Dock = DockStyle.Fill;
            Controls.Add(m_ModelGraphic);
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
            SetLayers();
            if (!m_MainDoc.Encrypted)
                return;
            m_ModelGraphic.Hide();
            bool verified = m_MainDoc.VerifyPassword(AskPassword());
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
                Try(delegate { m_MainDoc.ImportEME(new List<string>(dialog.FileNames), m_ModelGraphic); SetLayers(); }, FileOperMsg.CannotOpenFile);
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

        private string AskPassword()
        {
            using (Form form = new Form())
            {
                TextBox text = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top };
                Button ok = new Button { Text = Zh ? "确定" : "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = Zh ? "请输入文档的密码" : "The document's password";
                form.ClientSize = new System.Drawing.Size(260, 56);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog(this) == DialogResult.OK ? text.Text : "";
            }
        }

        public string GetAHPLocalText(int id)
        {
            return OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(id);
        }

        /// <summary>
        /// Order consistency: where i is at least as important as j and j as k, i is at least as
        /// important as k, and more important where either step is.
        /// </summary>
        public bool CheckMatrixOrderConsistency(JudgementMatrix matrix)
        {
            CalRelative.JudgeMatrix jm = (CalRelative.JudgeMatrix)matrix;
            for (int i = 0; i < jm.LowerShapeCount; i++)
                for (int j = 0; j < jm.LowerShapeCount; j++)
                    for (int k = 0; k < jm.LowerShapeCount; k++)
                    {
                        double ij = jm.GetMatrixValueByIndex(i, j), jk = jm.GetMatrixValueByIndex(j, k), ik = jm.GetMatrixValueByIndex(i, k);
                        if (ij >= 1 && jk >= 1 && ik != -1 && (ik < 1 || ik == 1 && ij * jk > 1))
                            return false;
                    }
            return true;
        }
    }
}
