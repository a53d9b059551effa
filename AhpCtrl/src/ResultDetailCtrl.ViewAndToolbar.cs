/*
 * Builds the result view of a hierarchy calculation and handles its toolbar. RefreshView first
 * checks that a document and judgement matrices are loaded and draws the graph. It then fills the
 * method, scale and note labels and the ranking and layer list groups along one of two paths:
 * group decision with experts, or a single set of matrices. Next it sizes the expert panel, loads
 * the matrix and expert buttons, checks the first of each and shows that detail, and may export
 * and close at once. The remaining handlers export on demand, step the graph zoom, toggle its grid
 * and enable the picture and weight options according to the format and picture choices.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using DevComponents.DotNetBar.Controls;
using AhpCtrl.CalRelative;
namespace AhpCtrl
{
	/// <summary>
	///  层次点击时，相应的层次元素列表显示的UI
	/// </summary>
	public partial class ResultDetailCtrl
	{
		//更新示图
		private void RefreshView()
		{
			// When this call returns true the refresh stops before any check, message or change to
			// the view.
			if (OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.RFWbj6d3X1(840))
			{
				return;
			}
			// Both the document and the judgement matrices are read below, so a missing one stops
			// the refresh with an error box instead.
			if (m_doc == null || m_judgeMatrixs == null)
			{
				ShowMessageBox(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47078), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1960),
				                MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			SetComboSelectedIndex(comboFormat, 0);

			// The labels and lists are filled only once the graph shapes are shown; a false result
			// ends the refresh after the message.
			if (!ShowGraphShapes())
			{
				ShowMessageBox(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47132), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1082),
				                MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			ShowMatrixWeights();
			SetItemVisible(lblMethod, true);

			// m_matrixCalcMethod picks the method label: 0 and 2 have their own texts, and every
			// other value, such as 1, shares the default one.
			switch (m_matrixCalcMethod)
			{
				case 0:
					SetItemText(lblMethod, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47176));
					break;
				case 2:
					SetItemText(lblMethod, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47228));
					break;
				default:
					SetItemText(lblMethod, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47202));
					break;
			}

			ArrayList aList;
			ListViewGroup group;

			if (m_isShowGroupDecision)
			{
				// Picks the first enabled expert; when none is enabled expertIndex stays 0, so the
				// first expert's matrices still set the scale label.
				int expertIndex = 0;
				for (int i = 0; i < GetExpertNumber(m_doc); i++)
				{
					if (IsExpertEnabled((global::AhpCtrl.Document.Expert)GetArrayListItem(GetExperts(m_doc), i)))
					{
						expertIndex = i;
						break;
					}
				}

				// Only the first matrix of that expert decides the scale: None, Normal19, or any
				// other scale, each with its own label text.
				ScaleType scale = GetMatrixScaleType(GetJudgeMatrixAt(GetExpertMatrixCalculate((global::AhpCtrl.Document.Expert)GetArrayListItem(GetExperts(m_doc), expertIndex)), 0));
				if (scale == ScaleType.None)
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47254));
				}
				else if (scale != ScaleType.Normal19)
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
				}
				else
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47288));
				}

				// The note is built up in steps: group decision text, a fixed text and the
				// aggregation prefix, then one text for the aggregation type, with any type not
				// tested here taking the last branch.
				SetItemText(lblNote, Concat2(GetGroupDecisionText(), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47354)));
				SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggPrefixText()));

				if (m_aggregateType == AggregateType.ResultAggregateGeo)
				{
					SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggResultGeoText()));
				}
				else if (m_aggregateType == AggregateType.None)
				{
					SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggUnknownText()));
				}
				else if (m_aggregateType == AggregateType.MatrixAggregateGeo)
				{
					SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggMatrixGeoText()));
				}
				else if (m_aggregateType == AggregateType.MatrixAggregateAri)
				{
					SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggMatrixAriText()));
				}
				else
				{
					SetItemText(lblNote, Concat2(GetItemText(lblNote), GetAggResultAriText()));
				}

				SetItemVisible(lblNote, true);

				aList = new ArrayList(16);
				group = null;
				// The total ranking group comes first. Each middle layer then gets its own group
				// whose key ends in the 0-based layer number while its header shows the 1-based
				// one, so layer 0 is headed 1.
				group = CreateListGroup(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47298), (string)GetTotalGroupHeader(), ListRowDataType.BottomItem);
				InsertRankingRows(aList, group);

				for (int layer = 0; layer < GetArrayListCount(GetMiddleLay(m_doc)); layer++)
				{
					group = CreateListGroup((string)Concat2(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47322), layer.ToString()),
						(string)Concat3(GetMiddleGroupHeaderPre(), (layer + 1).ToString(), GetMiddleGroupHeaderPost()), ListRowDataType.MiddleItem);
					InsertLayerRows(layer, aList, group);
				}

				// Only the two matrix aggregation types export the judge matrix list; the result
				// aggregation types skip it.
				if (m_aggregateType == AggregateType.MatrixAggregateAri || m_aggregateType == AggregateType.MatrixAggregateGeo)
				{
					ExportJudgeMatrixList();
				}

				// count goes up before each call, so UpdateInfoList gets a 1-based position among the
				// matching experts: the first match gets 1.
				int count = 0;
				for (int i = 0; i < GetExpertNumber(m_doc); i++)
				{
					if (ContainsHeader((string)GetExpertID((global::AhpCtrl.Document.Expert)GetArrayListItem(GetExperts(m_doc), i))))
					{
						count++;
						UpdateInfoList(i, count);
					}
				}
			}
			else
			{
				// Without group decision the scale comes from the first of m_judgeMatrixs rather
				// than from an expert.
				ScaleType scale = GetMatrixScaleType(GetJudgeMatrixAt(m_judgeMatrixs, 0));
				if (scale == ScaleType.None)
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47254));
				}
				else if (scale != ScaleType.Normal19)
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
				}
				else
				{
					SetControlText(lblScale, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47288));
				}

				int index;
				// When no entry passes, the loop leaves index equal to the count, which hides
				// lblNote. An empty collection hides it too.
				for (index = 0; index < GetMatrixsCount(GetDocMatrixs(m_doc)); index++)
				{
					if (IsAdjustMatrix(GetJudgementMatrixAt(GetDocMatrixs(m_doc), index)))
					{
						break;
					}
				}
				if (index >= GetMatrixsCount(GetDocMatrixs(m_doc)))
				{
					SetItemVisible(lblNote, false);
				}
				else
				{
					SetItemVisible(lblNote, true);
				}

				aList = new ArrayList(16);
				group = null;
				group = CreateListGroup(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47298), (string)GetTotalGroupHeader(), ListRowDataType.BottomItem);
				// This path inserts ranking rows with shapes and, after the layer groups, adds one
				// matrix group per judge matrix.
				InsertRankingRowsWithShapes(aList, group);

				for (int layer = 0; layer < GetArrayListCount(GetMiddleLay(m_doc)); layer++)
				{
					group = CreateListGroup((string)Concat2(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47322), layer.ToString()),
						(string)Concat3(GetMiddleGroupHeaderPre(), (layer + 1).ToString(), GetMiddleGroupHeaderPost()), ListRowDataType.MiddleItem);
					InsertLayerRows(layer, aList, group);
				}

				for (int i = 0; i < GetJudgeMatrixsCount(m_judgeMatrixs); i++)
				{
					InsertMatrixGroup(i);
				}
			}

			if (m_isShowGroupDecision)
			{
				// A width of 200 shows the expert panel and its splitter; width 0 hides the panel
				// outside group decision.
				SetControlWidth(panelExperts, 200);
				SetControlVisible(splitterExperts, true);
			}
			else
			{
				SetControlWidth(panelExperts, 0);
				SetControlVisible(splitterExperts, false);
			}
			// Matrix buttons are set up before expert buttons are loaded, and the first button of
			// each panel is checked so the detail below has a default selection.
			InitMatrixButtons();

			if (m_isShowGroupDecision)
			{
				LoadExpertButtons();
			}
			if (m_isShowGroupDecision && GetCollectionCount(GetItemPanelItems(itemPanelExperts)) > 0)
			{
				SetButtonChecked(GetSubItemAt(GetItemPanelItems(itemPanelExperts), 0) as ButtonItem, true);
			}

			if (GetCollectionCount(GetItemPanelItems(itemPanelMatrices)) > 0)
			{
				SetButtonChecked(GetSubItemAt(GetItemPanelItems(itemPanelMatrices), 0) as ButtonItem, true);
				global::AhpCtrl.Document.Expert expert = null;
				// expert stays null when itemPanelExperts has no items, and ShowExpertDetail is still called
				// with it.
				if (GetCollectionCount(GetItemPanelItems(itemPanelExperts)) > 0)
				{
					expert = GetItemTag(GetSubItemAt(GetItemPanelItems(itemPanelExperts), 0) as ButtonItem) as global::AhpCtrl.Document.Expert;
				}
				// The first matrix button's tag is cast to long and passed, with the first expert
				// if there is one, to show that detail.
				ShowExpertDetail(expert, (long)GetItemTag(GetSubItemAt(GetItemPanelItems(itemPanelMatrices), 0) as ButtonItem));
			}

			SetSelectedTabIndex(tabMatrix, 0);
			SetSelectedTabIndex(tabMain, 0);

			// The export runs only when m_directExport is set.
			if (m_directExport)
			{
				// The export comes after the lists, buttons and tabs are set up; the control is
				// then hidden and disposed.
				ExportMatrix();
				HideControl(this);
				DisposeComponent(this);
			}
			// When kqaRUlWlP9 is 0 the export button is disabled.
			if (kqaRUlWlP9 == 0)
			{
				SetItemEnabled(btnExport, false);
			}
		}

		private void ExportButton_Click(object sender, EventArgs e) {
			ExportMatrix();
		}

		//复杂标度
		private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Format index 3 disables both the picture and the weights options; every other index
			// enables them.
			if (GetComboSelectedIndex(comboFormat) != 3)
			{
				SetItemEnabled(chkModelPicture, true);
				SetItemEnabled(chkWithWeights, true);
			}
			else
			{
				SetItemEnabled(chkModelPicture, false);
				SetItemEnabled(chkWithWeights, false);
			}
		}

		private void ZoomInButton_Click(object sender, EventArgs e)
		{
			// The limit is tested before the step, so zoom can pass 3 by up to 0.2: from 2.9 one
			// click gives about 3.1.
			if(GetGraphZoom(graphResult)<3)
			{
				SetGraphZoom(graphResult, GetGraphZoom(graphResult) + 0.2f);
			}
		}

		private void ZoomOutButton_Click(object sender, EventArgs e)
		{
			// Zoom out steps by 0.1 while above 0.3, so it can drop just below 0.3: from 0.35 a
			// click gives about 0.25.
			if (GetGraphZoom(graphResult) > 0.3f) 
			{
				SetGraphZoom(graphResult, GetGraphZoom(graphResult) - 0.1f);
			}
		}

		private void ZoomResetButton_Click(object sender, EventArgs e)
		{
			SetGraphZoom(graphResult, 1f);
		}
		//视图刷新
		private void RefreshButton_Click(object sender, EventArgs e)
		{
			// Only the grid setting is refreshed, taken from btnGrid's checked state.
			SetGraphShowGrid(graphResult, IsButtonChecked(btnGrid));
		}
		//是否显示方案

		private void ShowOptionsCheckBox_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
		{
			// chkWithWeights is enabled only while chkModelPicture is checked.
			if(IsCheckBoxChecked(chkModelPicture))
			{
				SetItemEnabled(chkWithWeights, true);
			}
			else
			{
				SetItemEnabled(chkWithWeights, false);
			}
		}
	}
}
