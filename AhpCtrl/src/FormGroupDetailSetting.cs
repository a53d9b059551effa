/*
 * A modal dialog for choosing which expert IDs form a group. It gets the full ID list from the
 * caller, shows it in the left list box on load, and lets the user move IDs between that box and
 * the group box with the four buttons. With the show-all box checked, the selection panel is
 * disabled and OK returns every ID. Otherwise OK copies the group box into SelectedExpertIDs and
 * refuses an empty group.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace AhpCtrl
{
    public partial class FormGroupDetailSetting : MetroForm
    {
        /// <summary>
        /// Each item is cast to string, so the caller must pass a list of strings.
        /// </summary>
        private ArrayList m_ExpertIDs = null;
        /// <summary>
        /// Stays null until OK succeeds, so it is still null after Cancel.
        /// </summary>
        private ArrayList m_SelectedExpertIDs = null;
        
        public FormGroupDetailSetting(ArrayList expertIDs)
        {
            InitializeComponent();

            m_ExpertIDs = expertIDs;
        }

        #region APIs

        public bool ShowAllExpert
        {
            get { return CheckBoxShowAll.Checked; }
        }

        public ArrayList ExpertIDs
        {
            get { return m_ExpertIDs; }
        }

        public ArrayList SelectedExpertIDs
        {
            get { return m_SelectedExpertIDs; }
        }

        #endregion

        #region Form Handling

        /// <summary>
        /// The group box starts empty, so every ID begins on the left.
        /// </summary>
        private void FormGroupDetailSetting_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < m_ExpertIDs.Count; i++)
            {
                ListBoxAllUser.Items.Add((string)m_ExpertIDs[i]);
            }
        }

        #endregion

        #region Button Handling

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (CheckBoxShowAll.Checked)
            {
                m_SelectedExpertIDs = new ArrayList(m_ExpertIDs.Count);
                // SelectedExpertIDs now refers to the same list object as ExpertIDs.
                m_SelectedExpertIDs = m_ExpertIDs;
            }
            else
            {
                m_SelectedExpertIDs = new ArrayList(ListBoxGroupUser.Items.Count);

                if (ListBoxGroupUser.Items.Count > 0)
                {
                    for (int i = 0; i < ListBoxGroupUser.Items.Count; i++)
                    {
                        m_SelectedExpertIDs.Add((string)ListBoxGroupUser.Items[i]);
                    }
                }
                else
                {
                    // Returning before DialogResult is set keeps the dialog open.
                    MessageBoxEx.Show(this, "Não é possível a opção Nenhum", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so clicking it closes the dialog
        /// with no work here.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ListBoxAllUser.SelectedItems.Count; i++)
            {
                ListBoxGroupUser.Items.Add(ListBoxAllUser.SelectedItems[i].ToString());
            }

            // Matching is by string value. For example, with left {A,B,C} and A and C selected,
            // the group box becomes {A,C} and the left box {B}.
            for (int i = 0; i < ListBoxGroupUser.Items.Count; i++)
            {
                ListBoxAllUser.Items.Remove(ListBoxGroupUser.Items[i]);
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ListBoxGroupUser.SelectedItems.Count; i++)
            {
                ListBoxAllUser.Items.Add(ListBoxGroupUser.SelectedItems[i].ToString());
            }

            // Mirrors ButtonAdd_Click in the other direction.
            for (int i = 0; i < ListBoxAllUser.Items.Count; i++)
            {
                ListBoxGroupUser.Items.Remove(ListBoxAllUser.Items[i]);
            }
        }

        private void ButtonAddAll_Click(object sender, EventArgs e)
        {
            // Refilling from m_ExpertIDs restores the caller's order.
            ListBoxAllUser.Items.Clear();
            ListBoxGroupUser.Items.Clear();

            for (int i = 0; i < m_ExpertIDs.Count; i++)
            {
                ListBoxGroupUser.Items.Add((string)m_ExpertIDs[i]);
            }
        }

        private void ButtonRemoveAll_Click(object sender, EventArgs e)
        {
            ListBoxAllUser.Items.Clear();
            ListBoxGroupUser.Items.Clear();

            for (int i = 0; i < m_ExpertIDs.Count; i++)
            {
                ListBoxAllUser.Items.Add((string)m_ExpertIDs[i]);
            }
        }

        #endregion

        #region Check Box Handling

        private void CheckBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts this box checked, so the panel starts disabled.
            GroupBoxSelectUsers.Enabled = !CheckBoxShowAll.Checked;
        }

        #endregion
    }
}
