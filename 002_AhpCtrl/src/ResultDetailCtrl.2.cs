using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Netron.GraphLib;
using DevComponents.DotNetBar.Controls;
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
			if (OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.RFWbj6d3X1(840))
			{
				return;
			}
			// Both objects are needed for everything below, so show a message and stop if either
			// is missing.
			if (WY4wMALaeK == null || AJFwzmYxrC == null)
			{
				XFUdYNnvB39hfPqe7pT(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47078), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1960),
				                MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			erPCTVnrJ1lOjYOxQR1(GFVJRfDgEP, 0);

			if (!x4xwvSR2Hh())
			{
				XFUdYNnvB39hfPqe7pT(this, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47132), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1082),
				                MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			J7WwmXWQgp();
			u0uJaInZqJnxpyIpBNk(hZ7Jgia2WZ, true);

			// Only 0 and 2 have their own text. Every other value shares the default text.
			switch (VeaRBYANfw)
			{
				case 0:
					m62TGen9QLet3OWyZMN(hZ7Jgia2WZ, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47176));
					break;
				case 2:
					m62TGen9QLet3OWyZMN(hZ7Jgia2WZ, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47228));
					break;
				default:
					m62TGen9QLet3OWyZMN(hZ7Jgia2WZ, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47202));
					break;
			}

			ArrayList aList;
			ListViewGroup group;

			if (ONXRyuLg0X)
			{
				// If no expert passes the check, index 0 is used, so the scale comes from the
				// first expert's first entry.
				int expertIndex = 0;
				for (int i = 0; i < zGYTFJnuIIvfnXrrYNG(WY4wMALaeK); i++)
				{
					if (yEOoHKntNCCctrQUtZN((global::AhpCtrl.Document.Expert)Q6H9KcnskMDaREd6jEy(YJvysinVwELIlhiBu5w(WY4wMALaeK), i)))
					{
						expertIndex = i;
						break;
					}
				}

				ScaleType scale = Md4TMvn48NTvMfsiVGm(dit8KunCVGxMnRr92yX(kaLt8pnXIXOuLjVhsEP((global::AhpCtrl.Document.Expert)Q6H9KcnskMDaREd6jEy(YJvysinVwELIlhiBu5w(WY4wMALaeK), expertIndex)), 0));
				// There are three texts: None, any scale other than Normal19, and Normal19.
				if (scale == ScaleType.None)
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47254));
				}
				else if (scale != ScaleType.Normal19)
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
				}
				else
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47288));
				}

				m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(qgyWMfnD0mZ3k6sdasM(), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47354)));
				m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), l354vpnQsA9qasb39wS()));

				if (E12RE4U22b == AggregateType.ResultAggregateGeo)
				{
					m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), e91XtGnOdvnvYfIVDw6()));
				}
				else if (E12RE4U22b == AggregateType.None)
				{
					m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), Q9flmsnNyhpLGehNsdi()));
				}
				else if (E12RE4U22b == AggregateType.MatrixAggregateGeo)
				{
					m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), RZshW4noAp5M7EbLVor()));
				}
				else if (E12RE4U22b == AggregateType.MatrixAggregateAri)
				{
					m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), sQaGRAn56tGVVAHLtII()));
				}
				else
				{
					m62TGen9QLet3OWyZMN(KQ9JwWpiNR, LCHbKjnkCMi5JyHoQWw(QQvE3DngKJNJ08vgToa(KQ9JwWpiNR), VU9l6uni2FSHqmIGjVF()));
				}

				u0uJaInZqJnxpyIpBNk(KQ9JwWpiNR, true);

				aList = new ArrayList(16);
				group = null;
				// The BottomItem group is added before the per-layer MiddleItem groups, so it
				// comes first in the list.
				group = G9Swd7yxqh(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47298), (string)U6KtlenU8msRYnDJPEF(), ListRowDataType.BottomItem);
				hjNwWWWWj9(aList, group);

				for (int layer = 0; layer < fFaNHInL8wXZmQM2XUk(nQeDeynha7uq2GVuGJg(WY4wMALaeK)); layer++)
				{
					// The group key uses the 0-based layer, but the shown text uses layer + 1, so
					// layer 0 is displayed as 1.
					group = G9Swd7yxqh((string)LCHbKjnkCMi5JyHoQWw(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47322), layer.ToString()),
						(string)sx16IjnFQX6r4aDh44a(wSCE7An28qDPC8xlyrF(), (layer + 1).ToString(), oOQtc2nYfA8ECdEfJcY()), ListRowDataType.MiddleItem);
					un3wiTVrP7(layer, aList, group);
				}

				// This extra step runs only for the two matrix aggregation modes.
				if (E12RE4U22b == AggregateType.MatrixAggregateAri || E12RE4U22b == AggregateType.MatrixAggregateGeo)
				{
					lhuwkp7NwM();
				}

				// count goes up before each call, so ShBwTVDIal gets a 1-based position among the
				// matching experts: the first match gets 1.
				int count = 0;
				for (int i = 0; i < zGYTFJnuIIvfnXrrYNG(WY4wMALaeK); i++)
				{
					if (TJrwrHEvyF((string)m0XcP2nn1MCUfwGlWMI((global::AhpCtrl.Document.Expert)Q6H9KcnskMDaREd6jEy(YJvysinVwELIlhiBu5w(WY4wMALaeK), i))))
					{
						count++;
						ShBwTVDIal(i, count);
					}
				}
			}
			else
			{
				ScaleType scale = Md4TMvn48NTvMfsiVGm(dit8KunCVGxMnRr92yX(AJFwzmYxrC, 0));
				if (scale == ScaleType.None)
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47254));
				}
				else if (scale != ScaleType.Normal19)
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(2728));
				}
				else
				{
					kIqKiKnJ8XvJjciy6f7(sFWRjfEbOF, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47288));
				}

				int index;
				// When no entry passes, the loop leaves index equal to the count, which hides
				// KQ9JwWpiNR. An empty collection hides it too.
				for (index = 0; index < ssUeQ1nBYFqD42JgQRW(S0547LnRk5nwBYnNHM4(WY4wMALaeK)); index++)
				{
					if (XInpsfnIAqxwCJIdAJU(kmw00FnjGdqpjjRjjiX(S0547LnRk5nwBYnNHM4(WY4wMALaeK), index)))
					{
						break;
					}
				}
				if (index >= ssUeQ1nBYFqD42JgQRW(S0547LnRk5nwBYnNHM4(WY4wMALaeK)))
				{
					u0uJaInZqJnxpyIpBNk(KQ9JwWpiNR, false);
				}
				else
				{
					u0uJaInZqJnxpyIpBNk(KQ9JwWpiNR, true);
				}

				aList = new ArrayList(16);
				group = null;
				group = G9Swd7yxqh(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47298), (string)U6KtlenU8msRYnDJPEF(), ListRowDataType.BottomItem);
				rBqwSdm0KK(aList, group);

				for (int layer = 0; layer < fFaNHInL8wXZmQM2XUk(nQeDeynha7uq2GVuGJg(WY4wMALaeK)); layer++)
				{
					group = G9Swd7yxqh((string)LCHbKjnkCMi5JyHoQWw(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(47322), layer.ToString()),
						(string)sx16IjnFQX6r4aDh44a(wSCE7An28qDPC8xlyrF(), (layer + 1).ToString(), oOQtc2nYfA8ECdEfJcY()), ListRowDataType.MiddleItem);
					un3wiTVrP7(layer, aList, group);
				}

				for (int i = 0; i < e1jy48nyhKjpkFNU0gE(AJFwzmYxrC); i++)
				{
					YMHw7v1Axu(i);
				}
			}

			// The same flag that picks the branch above also sets this value to 200 or 0.
			if (ONXRyuLg0X)
			{
				BQ4kPcnAEpoIbMxNvEc(y7m60eLCxO, 200);
				ATBT4ln7K1pdo4DAmiJ(lIb6QVTghU, true);
			}
			else
			{
				BQ4kPcnAEpoIbMxNvEc(y7m60eLCxO, 0);
				ATBT4ln7K1pdo4DAmiJ(lIb6QVTghU, false);
			}
			MEnwhwhUrx();

			if (ONXRyuLg0X)
			{
				qo5wL2WVhn();
			}
			// The first item is selected only when the collection is non-empty, which avoids an
			// index error.
			if (ONXRyuLg0X && hgaRIxnxYnZAcdhKIPy(fKbnoPneDPE4c9msERM(j6O6pwPVmA)) > 0)
			{
				aiy6G5nWKxXAIIauJVL(fsHiKcn1q83oD3Phxge(fKbnoPneDPE4c9msERM(j6O6pwPVmA), 0) as ButtonItem, true);
			}

			if (hgaRIxnxYnZAcdhKIPy(fKbnoPneDPE4c9msERM(ruM6XBhfmh)) > 0)
			{
				aiy6G5nWKxXAIIauJVL(fsHiKcn1q83oD3Phxge(fKbnoPneDPE4c9msERM(ruM6XBhfmh), 0) as ButtonItem, true);
				global::AhpCtrl.Document.Expert expert = null;
				// expert stays null when j6O6pwPVmA has no items, and Xo4wNGKdSd is still called
				// with it.
				if (hgaRIxnxYnZAcdhKIPy(fKbnoPneDPE4c9msERM(j6O6pwPVmA)) > 0)
				{
					expert = Dd9N5Inf24pWRreyHCi(fsHiKcn1q83oD3Phxge(fKbnoPneDPE4c9msERM(j6O6pwPVmA), 0) as ButtonItem) as global::AhpCtrl.Document.Expert;
				}
				// The first item's tag is cast to long here, so it must hold a boxed long.
				Xo4wNGKdSd(expert, (long)Dd9N5Inf24pWRreyHCi(fsHiKcn1q83oD3Phxge(fKbnoPneDPE4c9msERM(ruM6XBhfmh), 0) as ButtonItem));
			}

			c1TQQCnl97KevbSy4gM(AIJ6AOeRXG, 0);
			c1TQQCnl97KevbSy4gM(RdW6GIUOnA, 0);

			// The export runs only when Q8mRWu4wWX is set.
			if (Q8mRWu4wWX)
			{
				ExportMatrix();
				m8Baynn04ngqitgQQO8(this);
				DIaPgjn3JRKgVMffZcV(this);
			}
			if (kqaRUlWlP9 == 0)
			{
				a4gEkln6XZvuDHynuRe(IDpJUmB9ci, false);
			}
		}

		private void ExportButton_Click(object sender, EventArgs e) {
			ExportMatrix();
		}

		//复杂标度
		private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 3 disables both controls. Any other index enables them.
			if (wx5sLanH07qP8JECHFM(GFVJRfDgEP) != 3)
			{
				N070KSnqHsxcth55626(F6HJ6NpspP, true);
				N070KSnqHsxcth55626(WA8JnGWlXY, true);
			}
			else
			{
				N070KSnqHsxcth55626(F6HJ6NpspP, false);
				N070KSnqHsxcth55626(WA8JnGWlXY, false);
			}
		}

		private void ZoomInButton_Click(object sender, EventArgs e)
		{
			// Zoom-in only steps while the zoom is below 3, so the largest reachable value is
			// about 3.2 (2.8 goes to 3.0, and a float just under 3.0 still goes to 3.2).
			if(Ex3WfkndD3EaCLEiAD3(dArJBaLTij)<3)
			{
				O3mq2enTNHyUVnSWgZX(dArJBaLTij, Ex3WfkndD3EaCLEiAD3(dArJBaLTij) + 0.2f);
			}
		}

		private void ZoomOutButton_Click(object sender, EventArgs e)
		{
			// Zoom-out only steps while the zoom is above 0.3, so it can end just under that bound
			// (0.35 goes to 0.25).
			if (Ex3WfkndD3EaCLEiAD3(dArJBaLTij) > 0.3f) 
			{
				O3mq2enTNHyUVnSWgZX(dArJBaLTij, Ex3WfkndD3EaCLEiAD3(dArJBaLTij) - 0.1f);
			}
		}

		private void ZoomResetButton_Click(object sender, EventArgs e)
		{
			O3mq2enTNHyUVnSWgZX(dArJBaLTij, 1f);
		}
		//视图刷新
		private void RefreshButton_Click(object sender, EventArgs e)
		{
			jW8YjGnGaw8oU5bXRn5(dArJBaLTij, rrHOb5nE062Y1QCdYZn(iSLJlatlgo));
		}
		//是否显示方案

		private void ShowOptionsCheckBox_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
		{
			// WA8JnGWlXY is enabled only while F6HJ6NpspP is checked.
			if(AKI2qFnwE2XB0modB7f(F6HJ6NpspP))
			{
				N070KSnqHsxcth55626(WA8JnGWlXY, true);
			}
			else
			{
				N070KSnqHsxcth55626(WA8JnGWlXY, false);
			}
		}
	}
}
