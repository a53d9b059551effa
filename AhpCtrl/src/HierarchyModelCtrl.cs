using System.Collections.Generic;
using System.Windows.Forms;
using FormulationAndSchemeCtrl;
using Netron.GraphLib;
using Netron.GraphLib.UI;

namespace AhpCtrl
{
    /// <summary>
    /// The hierarchy of the model as a tree: a goal at the root, under each element its lower
    /// elements in link order. A node's Tag is the shape id (long); its colour marks a normal node,
    /// a repeat of an element shown before (its lower elements are under the first one) or a bottom node.
    /// </summary>
    public class HierarchyModelCtrl : UserControl
    {
        private TreeView m_TreeView;

        public HierarchyModelCtrl()
        {
            m_TreeView = new TreeView();
            m_TreeView.Dock = DockStyle.Fill;
            m_TreeView.HideSelection = false;
            Controls.Add(m_TreeView);
        }

        public TreeView GlacialTreeView
        {
            get { return m_TreeView; }
        }

        public void ShowModel(GraphControl graph)
        {
            List<long> shown = new List<long>();
            m_TreeView.BeginUpdate();
            m_TreeView.Nodes.Clear();
            foreach (Shape shape in graph.Shapes)
            {
                if (TSSchemeFrom.TopText.Equals(shape.Tag))
                    AddNode(m_TreeView.Nodes, shape, shown);
            }
            m_TreeView.ExpandAll();
            m_TreeView.EndUpdate();
        }

        private void AddNode(TreeNodeCollection nodes, Shape shape, List<long> shown)
        {
            TreeNode node = nodes.Add(shape.Text);
            node.Tag = shape.ShapeID;
            if (TSSchemeFrom.BottomText.Equals(shape.Tag))
            {
                node.ForeColor = TreeNodeColor.BottomNodeColor;
            }
            else if (shown.Contains(shape.ShapeID))
            {
                node.ForeColor = TreeNodeColor.RepeatedNodeColor;
            }
            else
            {
                node.ForeColor = TreeNodeColor.NormalNodeColor;
                shown.Add(shape.ShapeID);
                foreach (Connection connection in shape.Connectors[AhpSurvey.BottomConnector].Connections)
                    AddNode(node.Nodes, connection.To.BelongsTo, shown);
            }
        }

        /// <summary>
        /// The text of the element's first node; null when the tree does not hold it.
        /// </summary>
        public string GetIndexNameByID(long id)
        {
            TreeNode node = FindNode(m_TreeView.Nodes, id);
            return node == null ? null : node.Text;
        }

        private TreeNode FindNode(TreeNodeCollection nodes, long id)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = (long)node.Tag == id ? node : FindNode(node.Nodes, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
