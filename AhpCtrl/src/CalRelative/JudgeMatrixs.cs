/*
 * Combines the judgement matrices of an analytic-hierarchy model into overall weights for the
 * shapes in a TreeView. In the tree, each node's Tag holds a long shape ID, and a node's children
 * are the shapes directly below it. CalculateTheFinalResult can first overwrite scales in one
 * chosen matrix, then gives the top matrix a weight of 1. It then works through the tree level by
 * level from the top shape, using a work list. For each ID it sums, over every matrix that lists
 * the ID as a lower shape, that matrix's local scale times its weight to the goal. When the ID is
 * itself the upper shape of a matrix, the sum becomes that matrix's weight; otherwise it is
 * appended to FinalResults as a ResultItem.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using AssistantCtrl;

namespace AhpCtrl.CalRelative
{
    /// <summary>
    /// 判断矩阵的集合
    /// </summary>
    public class JudgeMatrixs
    {
        /// <summary>
        /// Matrices in the order AddMatrix received them; every lookup scans this list linearly.
        /// </summary>
        ArrayList judgements;           //判断矩阵集合

        long _topShapeID;               //最高形状的图元ID

        /// <summary>
        /// Only Nodes[0] and its descendants are searched, so every shape ID used must sit under
        /// the first root node.
        /// </summary>
        TreeView topShapeTreeView;      //树形列表控件

        /// <summary>
        /// Filled with ResultItem entries by CalculateTheFinalResult and never cleared here, so a
        /// second run appends another set.
        /// </summary>
        ArrayList finalResults;         //最终的计算结果集合

        /// <summary>
        /// Shapes that GetIndex puts off until last; it reads Length, so this must not be null when
        /// the calculation runs.
        /// </summary>
        long[] bottomItemIDs;

        /// <summary>
        /// 同层,同下层形状ID数组
        /// </summary>
        public long[] BottomItemIDs
        {
            get { return bottomItemIDs; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="count"></param>
        public JudgeMatrixs(int count, long shapeID, TreeView tv, long[] bottomItemIDs)
        {
            // count only sets the initial capacity; the list stays empty until AddMatrix is
            // called.
            judgements = new ArrayList(count);
            this._topShapeID = shapeID;
            this.topShapeTreeView = tv;
            this.bottomItemIDs = bottomItemIDs;
            finalResults = new ArrayList();
        }    
         
        /// <summary>
        /// 顶层的形状ID
        /// </summary>
        public long TopShapeID
        {
            get 
            {
                return _topShapeID;
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public JudgeMatrix this[int index]
        {
            get
            {
                return (JudgeMatrix)judgements[index];
            }
        }

        /// <summary>
        /// 集合中的矩阵数量
        /// </summary>
        public int Count
        {
            get
            {
                return judgements.Count;
            }
        }

        /// <summary>
        /// 判断矩阵集合
        /// </summary>
        public ArrayList JudgementMatrixs
        {
            get
            {
                return judgements;
            }
        }

        /// <summary>
        /// No duplicate check: if two matrices share an UpperShapeID, GetMatrixByShapeID and
        /// Modified see only the first, while UpdateMatrixResult sets all of them.
        /// </summary>
        public void AddMatrix(JudgeMatrix jm)
        {
            judgements.Add(jm);
        }

        /// <summary>
        /// 上层结果根据迭加规则更新到下层
        /// </summary>
        /// <param name="upperShapeID">上层形状ID</param>
        /// <param name="weightiness">上层形状权重值</param>
        void UpdateMatrixResult(long upperShapeID, double weightiness)
        {
            for (int i = 0; i < judgements.Count; i++)
            {
                if (((JudgeMatrix)judgements[i]).UpperShapeID == upperShapeID)
                {
                    ((JudgeMatrix)judgements[i]).WeightinessToGoal = weightiness;
                }
            }
        }

        /// <summary>
        /// 最终结果排序
        /// </summary>
        public ArrayList FinalResults
        {
            get
            {
                return finalResults;
            }
        }

        /// <summary>
        /// 获取下层项
        /// </summary>
        /// <param name="shapeID">形状ID</param>
        /// <param name="items">下层形状ID列表</param>
        public void AddInfluencingShapeIDs(long shapeID, ArrayList items)
        {
            // Appends the shape's direct children to items and skips IDs already present, so the
            // caller's work list never holds the same ID twice.
            if (items == null) 
            {
                return;
            }
            TreeNode node = GetNodeByTag(shapeID);
            if (node == null) 
            {
                return;
            }
            // Only one level is added here; deeper levels come in as the caller processes each
            // child and calls this again.
            node = node.FirstNode;
            while (node != null) 
            {
                // The cast requires each Tag to be a boxed long; any other Tag type throws
                // InvalidCastException.
                if (!Contains(items, (long)node.Tag)) 
                {
                    items.Add((long)node.Tag);
                }
                node = node.NextNode;
            }            
        }

        /// <summary>
        /// 判断下层形状中是不是有相同的元素
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        bool Contains(ArrayList e, long l)
        {
            for (int i = 0; i < e.Count; i++)
            {
                if (l == (long)e[i])
                {
                    return true;
                }
            }
            return false;
        }     

        /// <summary>
        /// 获取树形控件中满足条件的节点
        /// </summary>
        /// <param name="shapeID">形状ID</param>
        /// <returns></returns>
        TreeNode GetNodeByTag(long shapeID)
        {
            TreeNode result;
            // Nodes[0] throws ArgumentOutOfRangeException on an empty tree; a shape that is not
            // found gives null.
            result = InternalGetNodeByTag(topShapeTreeView.Nodes[0], shapeID);
            return result;
        }

        /// <summary>
        /// 获取树形控件中满足条件的节点
        /// </summary>
        /// <param name="e">父树节点</param>
        /// <param name="l"></param>
        /// <returns></returns>
        TreeNode InternalGetNodeByTag(TreeNode e, long l)
        {
            TreeNode m = null;
            TreeNode n = null;
            m = e;
            if (m == null)
            {
                return null;
            }
            // Depth-first, pre-order search: the node itself is checked first, then each child
            // subtree from left to right, and the first hit wins.
            if (l == ((long)m.Tag))
            {
                return m;
            }
            m = m.FirstNode;
            while (m != null)
            {
                n = InternalGetNodeByTag(m, l);
                if (n != null)
                {
                    return n;
                }                
                m = m.NextNode;
            }
            return null;
        }
        
        /// <summary>
        /// 计算最终的结果
        /// </summary>
        /// <param name="isSpecialWeightOfMatrix">是不是需要特殊设置判断矩阵的权重</param>
        /// <param name="specialUpperId">特殊设定的上层图元ID</param>
        /// <param name="lowerShapeIDWeightPairs">特殊设定的下层图元ID及权重的一个对</param>
        public void CalculateTheFinalResult(bool isSpecialWeightOfMatrix = false, long specialUpperId = -1, List<ShapeIDWeightPair> lowerShapeIDWeightPairs = null)
        {
            int i = 0;
            int j = 0;
            //判断是不是需要硬编码判断矩阵的权重
            JudgeMatrix needSpecialUpdateMatrix = null;
            // The scales are overwritten before any weights spread down the hierarchy, so the
            // later pass uses these values instead of the matrix's own ones.
            if (isSpecialWeightOfMatrix)      //需要特殊设置权重
            {
                needSpecialUpdateMatrix = GetMatrixByShapeID(specialUpperId);
                if (needSpecialUpdateMatrix != null && lowerShapeIDWeightPairs != null)   //找到了需要更新权重的判断矩阵
                {
                    for (i = 0; i < lowerShapeIDWeightPairs.Count; i++)  //给该图元下层所有图元赋予xml中的权重值
                    {
                        needSpecialUpdateMatrix.SetWeightinessScaleByShapeID(lowerShapeIDWeightPairs[i].ShapeID, lowerShapeIDWeightPairs[i].Weight);
                    }
                }
            }
            //以上的设置保证了该部分在后续的计算中起到一个硬约束的作用

            UpdateMatrixResult(_topShapeID, 1);                               //顶层形状权重是定值一
            ArrayList itemIDs = new ArrayList();                            //形状ID的列表
            AddInfluencingShapeIDs(_topShapeID, itemIDs);                   //获取顶层结点下的形状ID列表
            // If the top shape has no tree node or no children, the method returns and
            // FinalResults is left unchanged.
            if (itemIDs.Count == 0)
            {
                return;
            }
            JudgeMatrix jm = GetMatrixByShapeID(_topShapeID);               //获取对应形状的判断矩阵
            JudgeMatrix temp;
            ArrayList matches = new ArrayList();                            //符合某种条件的图元ID

            ResultItem ri;                                                  //结果项

            double weighness_sum;                                           //同上层形状对应的总权重值
            int index = 0;                                                  //索引
            long searchID = 0;                                              //搜索标志
            // Each pass handles one ID: it sums the weight, stores it, removes the ID and queues
            // its children, until the list is empty.
            while (itemIDs.Count > 0)
            {
                matches.Clear();

                //输出节点全部文本内容
                StringBuilder sb = new StringBuilder();
                for (i = 0; i < itemIDs.Count; i++)
                {
                    TreeNode tn = GetNodeByTag((long)itemIDs[i]);
                    sb.Append(tn.Text + " ");     //节点的显示文本内容
                }

                // Takes the first ID not listed in bottomItemIDs, so shared bottom shapes wait
                // until every matrix above them has its weight.
                index = GetIndex(itemIDs);

                searchID = (long)itemIDs[index];   //管理范围内的指定目标项
                //遍历下层
                for (j = 0; j < judgements.Count; j++)
                {
                    temp = (JudgeMatrix)judgements[j];
                    // A shape that sits under several upper shapes matches several matrices, and
                    // each one adds to the sum.
                    if (IsMatch(temp, searchID))
                    {
                        matches.Add(temp);
                    }
                }
                //重新遍历
                weighness_sum = 0.0;
                for (j = 0; j < matches.Count; j++)
                {
                    // A negative weight only shows a message; the value still goes into the sum.
                    if (((JudgeMatrix)matches[j]).WeightinessToGoal<0)//检查上层权重是否大于0
                    {
                        MessageBoxEx.Show("上层权重值小于0");
                    }
                    weighness_sum += ((JudgeMatrix)matches[j]).GetWeightinessScaleByShapeID(searchID) * ((JudgeMatrix)matches[j]).WeightinessToGoal;
                }
                //是否计算
                if (!Modified(searchID, weighness_sum))
                {
                    ri = new ResultItem(searchID, weighness_sum);
                    ri.Text = GetNodeByTag(searchID).Text;
                    finalResults.Add(ri);
                }

                //移除索引项
                itemIDs.RemoveAt(index);
                //添加下层形状项
                AddInfluencingShapeIDs(searchID, itemIDs);
            }
        }

        /// <summary>
        /// 根据优先开始计算处理顺序
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        int GetIndex(ArrayList e) 
        {
            // Returns the index of the first ID not found in bottomItemIDs. Example: e = [7, 3]
            // and bottomItemIDs = {7} gives 1.
            long i = 0;
            int j = 0;
            int k = 0;

            for (j = 0; j < e.Count;j++ )
            {
                i = (long)e[j];
                for (k = 0; k < bottomItemIDs.Length; k++) 
                {
                    if (i == bottomItemIDs[k]) 
                    {
                        break;
                    }
                }
                if (k >= bottomItemIDs.Length) 
                {
                    return j;
                }
            }
            // Every pending ID is a bottom item, so they are handled in list order from the front.
            return 0;
        }

        /// <summary>
        /// 处理最终结果
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        bool Modified(long e, double l)
        {
            // Only the first matrix with this upper shape gets the weight, and true marks the
            // shape as an inner node, not a result.
            for (int i = 0; i < judgements.Count; i++)
            {
                if (((JudgeMatrix)judgements[i]).UpperShapeID == e)
                {
                    ((JudgeMatrix)judgements[i]).WeightinessToGoal = l;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判定是否有满足条件的图元ID
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        bool IsMatch(JudgeMatrix e, long l)
        {
            int i = 0;
            // True when l is any of the matrix's lower shape IDs; a matrix with no lower shapes
            // never matches.
            for (i = 0; i < e.LowerShapeCount; i++)
            {
                if (l == e.GetLowerShapeIDByIndex(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 通过形状ID获取判断矩阵
        /// </summary>
        /// <param name="shapeID"></param>
        /// <returns></returns>
        public JudgeMatrix GetMatrixByShapeID(long shapeID)
        {
            // Returns the first matrix whose upper shape is shapeID, or null when none is.
            int i = 0;
            for (i = 0; i < judgements.Count; i++)
            {
                if (shapeID == ((JudgeMatrix)judgements[i]).UpperShapeID)
                {
                    return (JudgeMatrix)judgements[i];
                }
            }
            return null;
        }

    }
}
