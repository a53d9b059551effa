/*
 * Fills the detail form's list view with judgement matrices and keeps the matrix buttons in step
 * with the weight graph. When a shape is selected in graphWeights, m_TreeView_AfterSelect checks
 * the button whose Tag matches that shape, finds the checked expert, rebuilds the matrix view
 * through CreateJudgeMatrixsColNumber and switches tabs. ResultControl_Load adds one list group
 * per matrix of a single expert, and ExpertMatrixRowAdd writes that matrix's rows into the group.
 * MergeMatrixRowAdd does the same for each matrix in calculatedMatrixs. Groups come from
 * AddListGroup and rows go through InsertListRow, all tagged ListRowDataType.Matrix.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AhpCtrl.CalRelative;
using AhpCtrl.Document;
using AhpCtrl.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using MatrixInputCtrls;
using Netron.GraphLib;

namespace AhpCtrl
{
	public partial class FormResultDetail : MetroForm
	{
		private void m_TreeView_AfterSelect(object sender, EventArgs e)
		{
			// With no shapes in the weight graph nothing can match a button, so the handler exits
			// before changing any check state.
			if (this.graphWeights.Shapes.Count <= 0)
			{
				return;
			}
			long num = -1L;
			bool flag = false;
			// Takes the first selected shape whose Id equals some button's Tag; each Tag must hold a boxed
			// long or the cast throws.
			foreach (object obj in this.graphWeights.SelectedShapes)
			{
				Shape shape = (Shape)obj;
				foreach (object obj2 in this.itemPanelMatrices.Items)
				{
					ButtonItem buttonItem2 = (ButtonItem)obj2;
					if (shape.Id == (long)buttonItem2.Tag)
					{
						num = shape.Id;
						flag = true;
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
			// num stays -1 when no selected shape matches a button, and then the buttons and the
			// detail tab are left as they were.
			if (num == -1L)
			{
				return;
			}
			// Only the buttons whose Tag equals num end up checked, so the panel mirrors the graph
			// selection.
			foreach (object obj3 in this.itemPanelMatrices.Items)
			{
				ButtonItem buttonItem3 = (ButtonItem)obj3;
				if (num == (long)buttonItem3.Tag)
				{
					buttonItem3.Checked = true;
				}
				else
				{
					buttonItem3.Checked = false;
				}
			}
			Expert expert = null;
			// The checked expert is looked up only when showGroupDecision is set; otherwise CreateJudgeMatrixsColNumber
			// gets null.
			if (this.showGroupDecision)
			{
				for (int i = 0; i < this.itemPanelExperts.Items.Count; i++)
				{
					ButtonItem buttonItem = this.itemPanelExperts.Items[i] as ButtonItem;
					if (buttonItem.Checked)
					{
						expert = buttonItem.Tag as Expert;
						break;
					}
				}
			}
			this.CreateJudgeMatrixsColNumber(expert, num);
			// Index 1 is the second tab, where the view just built by CreateJudgeMatrixsColNumber
			// is shown.
			this.tabControlDetail.SelectedTabIndex = 1;
		}

		/// <summary>
		/// nExpertID indexes mainDoc.Experts directly, and nCalType is used only as the first piece
		/// of each group header.
		/// </summary>
		private void ResultControl_Load(int nExpertID, int nCalType)
		{
			Expert expert = (Expert)this.mainDoc.Experts[nExpertID];
			for (int i = 0; i < expert.Matrixs.MatrixsCount; i++)
			{
				JudgeMatrix judgeMatrix = (JudgeMatrix)expert.Matrixs[i];
				double num2;
				// A weight of -1 means the expert has none of their own, and averageExpertWeight forces the
				// same fallback: an equal share among selected experts, e.g. 4 selected gives
				// 0.2500.
				if (-1.0 == expert.Weight || this.averageExpertWeight)
				{
					int num = 0;
					for (int j = 0; j < this.mainDoc.ExpertNumber; j++)
					{
						if (((Expert)this.mainDoc.Experts[j]).Enable)
						{
							num++;
						}
					}
					num2 = 1.0 / (double)num;
				}
				else
				{
					num2 = expert.Weight;
				}
				string text;
				// Under PSO the lambda max suffix is left out; otherwise the header ends with the
				// label and LambdaMax at four decimals.
				if (this.usingPso)
				{
					text = "";
				}
				else
				{
					text = string.Concat("", Resources.LabelLambdaMax, judgeMatrix.LambdaMax.ToString("f4"));
				}
				// The key joins the expert index and the matrix index, so each matrix of each
				// expert gets its own group.
				string key = string.Concat("", nExpertID.ToString(), "", i.ToString());
				// Matrices are numbered from 1 through i + 1, and CalWeightiness runs with the
				// form's current PSO, method and precision settings.
				string header = string.Concat(new string[]
				{
					nCalType.ToString(),
					"",
					(i + 1).ToString(),
					"",
					Resources.LabelExpert,
					expert.ID,
					"",
					Resources.LabelWeight,
					num2.ToString("f4"),
					"",
					this.mainDoc.GetTextByShapeID(judgeMatrix.UpperShapeID),
					"",
					Resources.LabelWeightiness,
					judgeMatrix.CalWeightiness(this.usingPso, this.psoPrecision, this.calcMethod, this.emPrecision).ToString("f4"),
					"",
					Resources.LabelMethod,
					this.goalText,
					Resources.LabelRatio,
					judgeMatrix.CR.ToString("f4"),
					text
				});
				ListViewGroup listViewGroup = this.AddListGroup(key, header, ListRowDataType.Matrix);
				this.ExpertMatrixRowAdd(judgeMatrix, listViewGroup);
			}
		}

		/// <summary>
		/// Writes one header row followed by one row per lower element. For 3 lower elements, the
		/// header has 5 cells: the upper element, the 3 lower names and an empty weight cell. Each
		/// following row also has 5 cells: a name, 3 comparison values and that element's weight
		/// scale.
		/// </summary>
		private void ExpertMatrixRowAdd(JudgeMatrix pMatrix, ListViewGroup pGroup)
		{
			ArrayList arrayList = new ArrayList(16);
			arrayList.Add(this.mainDoc.GetTextByShapeID(pMatrix.UpperShapeID));
			for (int i = 0; i < pMatrix.LowerShapeCount; i++)
			{
				arrayList.Add(this.mainDoc.GetTextByShapeID(pMatrix.GetLowerShapeIDByIndex(i)));
			}
			arrayList.Add("");
			// The true flag is passed only for this first row; every later row passes false.
			this.InsertListRow(arrayList, pGroup, true, ListRowDataType.Matrix);
			for (int j = 0; j < pMatrix.LowerShapeCount; j++)
			{
				arrayList.Clear();
				arrayList.Add(this.mainDoc.GetTextByShapeID(pMatrix.GetLowerShapeIDByIndex(j)));
				for (int k = 0; k < pMatrix.LowerShapeCount; k++)
				{
					// A stored value within 1e-5 of -1 is shown as a blank cell. For example,
					// -0.999996 is blank, while -0.9999 is printed as -0.9999.
					if (Math.Abs(pMatrix.GetMatrixValueByIndex(j, k) + 1.0) < 1E-05)
					{
						arrayList.Add("");
					}
					else
					{
						arrayList.Add(pMatrix.GetMatrixValueByIndex(j, k).ToString("f4"));
					}
				}
				arrayList.Add(pMatrix.GetWeightinessScaleByIndex(j).ToString("f4"));
				this.InsertListRow(arrayList, pGroup, false, ListRowDataType.Matrix);
			}
		}

		private void MergeMatrixRowAdd()
		{
			ArrayList arrayList = new ArrayList(16);
			// One group is added per merged matrix, keyed by its index alone and numbered from 1.
			for (int i = 0; i < this.calculatedMatrixs.Count; i++)
			{
				arrayList.Clear();
				JudgeMatrix judgeMatrix = this.calculatedMatrixs[i];
				string key = string.Concat("", i.ToString());
				// Unlike the per-expert header, this one carries no expert, expert weight or
				// lambda max.
				string header = string.Concat(new string[]
				{
					"",
					(i + 1).ToString(),
					"",
					Resources.LabelMerge,
					"",
					this.mainDoc.GetTextByShapeID(judgeMatrix.UpperShapeID),
					"",
					Resources.LabelWeightiness,
					judgeMatrix.CalWeightiness(this.usingPso, this.psoPrecision, this.calcMethod, this.emPrecision).ToString("f4"),
					"",
					Resources.LabelMethod,
					this.goalText,
					Resources.LabelRatio,
					judgeMatrix.CR.ToString("f4")
				});
				ListViewGroup pGroup = this.AddListGroup(key, header, ListRowDataType.Matrix);
				// This uses the same row layout as ExpertMatrixRowAdd, written inline for the
				// merged matrix.
				arrayList.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.UpperShapeID));
				for (int j = 0; j < judgeMatrix.LowerShapeCount; j++)
				{
					arrayList.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.GetLowerShapeIDByIndex(j)));
				}
				arrayList.Add("");
				this.InsertListRow(arrayList, pGroup, true, ListRowDataType.Matrix);
				for (int j = 0; j < judgeMatrix.LowerShapeCount; j++)
				{
					arrayList.Clear();
					arrayList.Add(this.mainDoc.GetTextByShapeID(judgeMatrix.GetLowerShapeIDByIndex(j)));
					for (int k = 0; k < judgeMatrix.LowerShapeCount; k++)
					{
						if (Math.Abs(judgeMatrix.GetMatrixValueByIndex(j, k) + 1.0) < 1E-05)
						{
							arrayList.Add("");
						}
						else
						{
							arrayList.Add(judgeMatrix.GetMatrixValueByIndex(j, k).ToString("f4"));
						}
					}
					arrayList.Add(judgeMatrix.GetWeightinessScaleByIndex(j).ToString("f4"));
					this.InsertListRow(arrayList, pGroup, false, ListRowDataType.Matrix);
				}
			}
		}
	}
}
