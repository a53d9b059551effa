/*
 * Holds the pairwise comparison data for one upper shape and its lower shapes, and moves that data
 * between the binary format, XML and the matrix objects used by outside calculation services. The
 * pair constructor builds one RelativeImportance per unordered pair of lower ids, with every value
 * set to -1. The Get/Set methods then find an entry by its exact ordered (ShapeID1, ShapeID2)
 * pair. WriteV2 and Read share one binary field order, and WriteXml and ReadXml share one element
 * layout. GetMatrixDataFuzzy and GetMatrixDataNoFuzzy export the entries and turn -1 into 666666d.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using AhpCtrl.Document.json;
using System.Windows.Forms;
using Common;
using OlVyAav8UAXyst5u8Z;

namespace AhpCtrl.Document
{
	/// <summary>
	/// JudgementMatrix 的摘要说明。
	/// </summary>
	public class JudgementMatrix
	{
		/// <summary>
		/// Leaves both lists empty, which is the starting state Read and ReadXml expect: their
		/// Insert(i, ...) calls then add items in order.
		/// </summary>
		public JudgementMatrix()
		{
			lowerShapeids = new ArrayList();
			relativeMatrix = new ArrayList();
			// The value 5 matches the field initializer, so both constructors start with the same
			// state.
			StateOfMatrix = 5;
		}


		//构造函数,上层形状ID,下层的形状ID
		public JudgementMatrix(long upperShapeid, ArrayList arrayLowerShapeids)
		{
			// Each element of arrayLowerShapeids must be a boxed long: later code unboxes it with
			// (long) and (Int64) casts, which throw on any other type.
			this.UpperShpaeid = upperShapeid;
			lowerShapesCount = arrayLowerShapeids.Count;
			lowerShapeids = new ArrayList(arrayLowerShapeids.Count);

			for (int i = 0; i < lowerShapesCount; i++)
			{
				lowerShapeids.Add(arrayLowerShapeids[i]);
			}

			// Each entry of ArrayCombinationResult is read as a list whose first two items are
			// 1-based positions into arrayLowerShapeids.
			Combination arrayCombination;
			arrayCombination = new Combination(arrayLowerShapeids.Count, 2);
			arrayCombination.RCombination();

			int nTmp = arrayCombination.ArrayCombinationResult.Count;
			relativeMatrix = new ArrayList(nTmp);

			for (int i = 0; i < nTmp; ++i)
			{
				// Converts the 1-based positions to 0-based. With three ids, the entry [1,3] gives
				// row 0 and col 2, so arrayLowerShapeids[0] is paired with arrayLowerShapeids[2].
				int row = (int)((ArrayList)arrayCombination.ArrayCombinationResult[i])[0] - 1;
				int col = (int)((ArrayList)arrayCombination.ArrayCombinationResult[i])[1] - 1;

				// Arguments in order: ids, relative -1, not direct, direct text, lower -1, upper
				// -1, not read-only. The export methods treat -1 as unset.
				RelativeImportance relativeTmp = new RelativeImportance((long)arrayLowerShapeids[row]
						, (long)arrayLowerShapeids[col], -1, false
						, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(494), -1, -1, false);


				relativeMatrix.Add(relativeTmp);
			}

		}




		/// <summary>
		/// 矩阵状态 S_init 初始    S_filled  已填    S_order 已排序    S_bestRow 一致性判断达到最优  S_cannotCorrected 一致性判断达到最优 无法纠偏  S_lackRow 有一行不一致
		/// </summary>
		public int StateOfMatrix
		{
			// A plain stored int. This class only sets it to 5 and never checks it.
			get { return stateOfMatrix; }
			set { stateOfMatrix = value; }
		}


		//上层形状的id
		private long upperShapeid;
		public long UpperShpaeid
		{
			get { return upperShapeid; }
			set { upperShapeid = value; }
		}


		//下层形状的个数
		private int lowerShapesCount;
		/// <summary>
		/// Set on its own, apart from LowerShapeids. WriteV2, WriteXml and the export methods loop
		/// up to this count, so it must never be greater than the list length.
		/// </summary>
		public int LowerShapesCount
		{
			get { return lowerShapesCount; }
			set { lowerShapesCount = value; }
		}


		//存储下层形状的id
		private ArrayList lowerShapeids;
		public ArrayList LowerShapeids
		{
			get { return lowerShapeids; }
			set { lowerShapeids = value; }
		}

		//形状实体给定下标返回id
		public long GetLowerShapeIdByIndex(int index)
		{
			// Unboxes directly to Int64, so the list must hold boxed longs. An index outside the
			// list throws ArgumentOutOfRangeException.
			return (Int64)(LowerShapeids[index]);

		}




	   /// <summary>
		/// 判断矩阵，
		/// </summary>
		private ArrayList relativeMatrix;
		/// <summary>
		/// Holds RelativeImportance items. Every lookup below casts each item, so adding any other
		/// type breaks them.
		/// </summary>
		public ArrayList RelativeMatrix
		{
			get { return relativeMatrix; }
			set { relativeMatrix = value; }
		}

		public int RelativeCount
		{
			get { return relativeMatrix.Count; }
		}



		/// <summary>
		/// 根据形状id，获取指定的相对重要度
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <returns></returns>
		public int GetRelative(long shapeID1, long shapeID2)
		{
			// The match is on the ordered pair only. Asking for (b, a) when the entry is stored as
			// (a, b) does not find it and throws. With duplicates, the first match wins.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						return ((RelativeImportance)relativeMatrix[i]).Relative;
					}

				}
			}


			// Reached when no entry matches, including when the list is empty.
			throw new Exception("没有找到指定的相对重要度！");

		}

		/// <summary>
		#region 内部调用 获取是否用计算值
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <returns></returns>
		public bool GetIsDirectValue(long shapeID1, long shapeID2)
		{
			// Uses the same ordered-pair scan as GetRelative and returns the flag that tells the
			// export methods to parse the direct text instead of using Relative.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						return ((RelativeImportance)relativeMatrix[i]).IsDirectValue;
					}

				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}
		#endregion
		/// <summary>
        #region 内部调用 修改判断矩阵
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <returns></returns>
		public string GetRelativeValueDirect(long shapeID1, long shapeID2)
		{
			// Returns the stored text unchanged. The export methods later parse it as a double
			// when IsDirectValue is true.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						return ((RelativeImportance)relativeMatrix[i]).RelativeValueDirect;
					}

				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}
		#endregion
		/// <summary>
		/// 内部 调用手动数值模糊
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <returns></returns>
		public string GetRelativeNoType(long shapeID1, long shapeID2)
		{
			// Uses the same ordered-pair scan, and throws the same exception when nothing matches.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						return ((RelativeImportance)relativeMatrix[i]).RelativeNoType;
					}

				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}


		/// <summary>
		/// 外部调用 设置判断矩阵
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <param name="relative"></param>
		public void SetRelative(long shapeID1, long shapeID2, int relative, int lowerValue=-1, int upperValue=-1)
		{

			// Sets all three ints together. A call that passes only relative also resets both
			// bounds to -1, which the fuzzy export treats as unset.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						((RelativeImportance)relativeMatrix[i]).Relative = relative;
						((RelativeImportance)relativeMatrix[i]).LowerRelative = lowerValue;
						((RelativeImportance)relativeMatrix[i]).UpperRelative = upperValue;
						return;
					}
				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}
		/// <summary>
		/// 外部调用 判断矩阵的取值
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <param name="isdirect"></param>
		public void SetIsIsDirectValue(long shapeID1, long shapeID2, bool isdirect)
		{
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						((RelativeImportance)relativeMatrix[i]).IsDirectValue = isdirect;
						return;
					}
				}
			}
			throw new Exception("没有找到指定的相对重要度！");
		}

		/// <summary>
		/// 底层调用，仅设置表达式逻辑使用
		/// </summary>
		/// <param name="shapeID1"></param>
		/// <param name="shapeID2"></param>
		/// <param name="relativeValueDirect"></param>
		public void SetRelativeValueDirect(long shapeID1, long shapeID2, string relativeValueDirect)
		{

			// Changes only the direct text. Relative and the bounds keep their values.
			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						((RelativeImportance)relativeMatrix[i]).RelativeValueDirect = relativeValueDirect;
						return;
					}
				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}
		/// <summary>
		/// Overload of SetRelative that takes a string and writes RelativeNoType instead of the int
		/// values.
		/// </summary>
		public void SetRelative(long shapeID1, long shapeID2, string relativeNoType)
		{

			for (int i = 0; i < relativeMatrix.Count; i++)
			{
				if (((RelativeImportance)relativeMatrix[i]).ShapeID1 == shapeID1)
				{
					if (((RelativeImportance)relativeMatrix[i]).ShapeID2 == shapeID2)
					{
						((RelativeImportance)relativeMatrix[i]).RelativeNoType = relativeNoType;
						return;
					}
				}
			}
			throw new Exception("没有找到指定的相对重要度！");

		}

		/// <summary>
		/// 通过索引访问
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public RelativeImportance GetRelativeByIndex(int index)
		{
			// Uses "as", so a non-RelativeImportance item gives null. An index outside the list
			// still throws.
			return relativeMatrix[index] as RelativeImportance;
		}

		/// <summary>
		/// 是否已经调整矩阵
		/// </summary>
		private bool isAdjustMatrix = false;
		/// <summary>
		/// Saved as the first field by WriteV2 and WriteXml. Read only restores it when version
		/// &gt; 1.
		/// </summary>
		public bool IsAdjustMatrix
		{
			get { return isAdjustMatrix; }
			set { this.isAdjustMatrix = value; }
		}


		/// <summary>
		/// 判断是否已经补全矩阵
		/// </summary>
		private bool isGenLackValue = false;
		public bool IsGenLackValue
		{
			get { return isGenLackValue; }
			set { this.isGenLackValue = value; }
		}

		private bool isAcceptable;
		/// <summary>
		/// Neither written nor read by any of the IO methods here.
		/// </summary>
		public bool IsAcceptable
		{
			get { return isAcceptable; }
			set { this.isAcceptable = value; }
		}
		private int stateOfMatrix = 5;




		#region IO  版本1.1  已经停用 不允许往下面继续保存文件
		/// <summary>
		/// Field order: two flags, the upper id, the lower count and ids, then the pair count and
		/// seven values per pair. Read must use the same order. IsReadonly is not written.
		/// </summary>
		public void WriteV2(BinaryWriter bw)
		{
			try
			{
				bw.Write(this.isAdjustMatrix);
				bw.Write(this.isGenLackValue);
				bw.Write(upperShapeid);
				bw.Write(lowerShapesCount);
				for (int i = 0; i < lowerShapesCount; i++)
				{
					// Writes lowerShapesCount ids, not the list count, so the two must agree.
					bw.Write((long)lowerShapeids[i]);
				}
				bw.Write(relativeMatrix.Count);
				for (int i = 0; i < relativeMatrix.Count; i++)
				{
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).ShapeID1);
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).ShapeID2);
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).Relative);
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).LowerRelative);
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).UpperRelative);
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).IsDirectValue);
					// BinaryWriter.Write(string) throws on null, so RelativeValueDirect must be
					// set for every pair.
					bw.Write(((RelativeImportance)this.relativeMatrix[i]).RelativeValueDirect);
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion

		/// <summary>
		/// Appends one element under parent with five attributes. Under it come one child per lower
		/// id, then one child per pair, and ReadXml depends on that order.
		/// </summary>
		public void WriteXml(XmlDocument xmlDoc, XmlNode parent, bool isEmeSaveMatrix = false)
		{
			XmlAttribute xmlAttribute = null;
			XmlNode mtmp = parent;
			XmlElement node = null;
			try
			{
				node = xmlDoc.CreateElement(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(9500));

				//写入属性值
				xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62292));
				xmlAttribute.Value = isAdjustMatrix.ToString();
				node.Attributes.Append(xmlAttribute);

				xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62324));
				xmlAttribute.Value = isGenLackValue.ToString();
				node.Attributes.Append(xmlAttribute);

				xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62356));
				xmlAttribute.Value = upperShapeid.ToString();
				node.Attributes.Append(xmlAttribute);

				xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62384));
				xmlAttribute.Value = lowerShapesCount.ToString();
				node.Attributes.Append(xmlAttribute);

				xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62418));
				xmlAttribute.Value = relativeMatrix.Count.ToString();
				node.Attributes.Append(xmlAttribute);

				// The element is attached before its children are built, and mtmp then points to
				// it so the children go inside it.
				mtmp.AppendChild(node);
				mtmp = node;

				// Lower-id children are written first. ReadXml reads the first lowerShapesCount
				// children as ids by position alone.
				for (int j = 0; j < lowerShapesCount; j++)
				{
					XmlElement nodeLower = xmlDoc.CreateElement(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62450));
					nodeLower.InnerText = ((long)lowerShapeids[j]).ToString();
					mtmp.AppendChild(nodeLower);
				}

				#region 关系矩阵
				// 关系矩阵
				for (int j = 0; j < relativeMatrix.Count; j++)
				{
					RelativeImportance relativeTmp = (RelativeImportance)relativeMatrix[j];
					XmlElement nodeVector = xmlDoc.CreateElement(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(9652));

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62478));
					xmlAttribute.Value = relativeTmp.ShapeID1.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62498));
					xmlAttribute.Value = relativeTmp.ShapeID2.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62518));
					xmlAttribute.Value = relativeTmp.Relative.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62548));
					xmlAttribute.Value = relativeTmp.LowerRelative.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62588));
					xmlAttribute.Value = relativeTmp.UpperRelative.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62628));
					xmlAttribute.Value = relativeTmp.IsDirectValue.ToString();
					nodeVector.Attributes.Append(xmlAttribute);

					xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62658));
					// Trim is called, so RelativeValueDirect must not be null here.
					xmlAttribute.Value = relativeTmp.RelativeValueDirect.Trim();
					nodeVector.Attributes.Append(xmlAttribute);

					// In normal saves the read-only flag is written for every pair. When
					// isEmeSaveMatrix is true, only pairs with Relative set (not -1) get the
					// attribute, with a fixed value, and unset pairs leave it out. ReadXml reads a
					// missing attribute as false.
					if (!isEmeSaveMatrix)
					{
						xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62700));
						xmlAttribute.Value = relativeTmp.IsReadonly.ToString();
						nodeVector.Attributes.Append(xmlAttribute);
					}
					else if (relativeTmp.Relative != -1)
					{
						xmlAttribute = xmlDoc.CreateAttribute(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62700));
						xmlAttribute.Value = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(61612);
						nodeVector.Attributes.Append(xmlAttribute);
					}

					mtmp.AppendChild(nodeVector);
				}
				#endregion
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		/// <summary>
		/// 用于外部EmeDLL服务调用
		/// </summary>
		/// <returns></returns>
		public FuzzyMatrix GetMatrixDataFuzzy()
		{
			// Builds the export object from the upper id and both counts, then adds ids and pairs
			// in list order.
			FuzzyMatrix fuzzyMatrix = new FuzzyMatrix (upperShapeid, lowerShapesCount, relativeMatrix.Count);

			for (int i = 0; i < lowerShapesCount; i++)
			{
				fuzzyMatrix.AddLowerIds ((long)LowerShapeids[i]);
			}

			double l, m ,u;
			for (int j = 0; j < relativeMatrix.Count; j++)
			{
				RelativeImportance relativeTmp = (RelativeImportance)relativeMatrix[j];
				if (relativeTmp.IsDirectValue)
				{
					m = Convert.ToDouble(relativeTmp.RelativeValueDirect);
					// The bounds come from LowerRelativeValueDirect and UpperRelativeValueDirect,
					// which no method here sets.
					l = Convert.ToDouble(relativeTmp.LowerRelativeValueDirect);
					u = Convert.ToDouble(relativeTmp.UpperRelativeValueDirect);
				} 
				else
				{
					// An unset value (-1) is exported as 666666d instead of being converted. For
					// example, Relative -1 gives m = 666666, while any other int goes through
					// GetDoubleByIntValue.
					m = relativeTmp.Relative == -1 ? 666666d : CommonStaticCalc.GetDoubleByIntValue(relativeTmp.Relative);
					l = relativeTmp.LowerRelative == -1 ? 666666d : CommonStaticCalc.GetDoubleByIntValue(relativeTmp.LowerRelative);
					u = relativeTmp.UpperRelative == -1 ? 666666d : CommonStaticCalc.GetDoubleByIntValue(relativeTmp.UpperRelative);
				}

				fuzzyMatrix.AddRelative (relativeTmp.ShapeID1
													, relativeTmp.ShapeID2
													, m
													, l
													, u);
			}
			return fuzzyMatrix;
		}

		/// <summary>
		/// 用于外部EmeDLL服务调用 非模糊判断
		/// </summary>
		/// <returns></returns>
		public NoFuzzyMatrix GetMatrixDataNoFuzzy()
		{
			// Same flow as the fuzzy export, but with one value per pair and no bounds.
			NoFuzzyMatrix noFuzzyMatrix = new NoFuzzyMatrix(upperShapeid, lowerShapesCount, relativeMatrix.Count);

			for (int i = 0; i < lowerShapesCount; i++)
			{
				noFuzzyMatrix.AddLowerIds((long)LowerShapeids[i]);
			}

			double r;
			for (int j = 0; j < relativeMatrix.Count; j++)
			{
				RelativeImportance relativeTmp = (RelativeImportance)relativeMatrix[j];
				if (relativeTmp.IsDirectValue)
				{
					r = Convert.ToDouble(relativeTmp.RelativeValueDirect);
				}
				else
				{
					// As in the fuzzy export, -1 becomes 666666d.
					r = relativeTmp.Relative == -1 ? 666666d : CommonStaticCalc.GetDoubleByIntValue(relativeTmp.Relative);
				}

				noFuzzyMatrix.AddRelative(relativeTmp.ShapeID1
													, relativeTmp.ShapeID2
													, r);
			}
			return noFuzzyMatrix;
		}

		#region 版本转换20160111  作用为：10.0.0.5服务只能适应于10.0.0.6及以下版本
		/// <summary>
		/// 版本2.0 的反序列化，在版本2判断中增加模式值
		/// </summary>
		/// <param name="br"></param>
		/// <param name="version"></param>
		/// <returns></returns>
		public void Read(BinaryReader br, int version)
		{
			// Expects the instance to come from the parameterless constructor, so Insert(i, ...)
			// adds at the end. On lists that already hold items, the read items go in front of
			// them.
			try
			{
				// Version 1 data has no leading flags. The stream then starts at the upper id, and
				// both flags keep their current values.
				if (version > 1)
				{
					this.isAdjustMatrix = br.ReadBoolean();
					this.isGenLackValue = br.ReadBoolean();
				}


				upperShapeid =  br.ReadInt64();

				lowerShapesCount = br.ReadInt32();
				for (int i = 0; i < lowerShapesCount; i++)
				{
					// Inserts lowerShapesCount ids. lowerShapesCount is taken from the stream, so
					// a bad count fails with an end-of-stream exception.
					lowerShapeids.Insert(i, br.ReadInt64());
				}

				int nTmp = br.ReadInt32();
				for (int i = 0; i < nTmp; i++)
				{
					long shapeid1 = br.ReadInt64();
					long shapeid2 = br.ReadInt64();
					int relative = br.ReadInt32();
					int lowerRelative = br.ReadInt32();
					int upperRelative = br.ReadInt32();
					bool isdirect = br.ReadBoolean();
					// This read order matches the per-pair write order in WriteV2.
					string relativeValueDirect = br.ReadString();

					// The read-only flag is not in this format and is always false.
					RelativeImportance rTmp = new RelativeImportance(shapeid1, shapeid2, relative, isdirect, relativeValueDirect, lowerRelative, upperRelative, false);
				
					relativeMatrix.Insert(i, rTmp);
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion

		#region 版本转换20141005  作用为：10.0.0.4服务只能适应于10.0.0.5及以下版本
		/// <summary>
		/// 版本2.0 的反序列化，在版本2判断中增加模式值
		/// </summary>
		/// <param name="matrixNode"></param>
		public void ReadXml(XmlNode matrixNode)
		{
			try
			{
				// These four attributes are required. A missing one makes .Value throw a
				// NullReferenceException, which is rethrown.
				this.isAdjustMatrix = Convert.ToBoolean(matrixNode.Attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62292)].Value.Trim());
				this.isGenLackValue = Convert.ToBoolean(matrixNode.Attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62324)].Value.Trim());
				upperShapeid = Convert.ToInt64(matrixNode.Attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62356)].Value.Trim());
				lowerShapesCount = Convert.ToInt32(matrixNode.Attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62384)].Value.Trim());

				int i = 0;
				int j = 0;
				long shapeid1 = 0;
				long shapeid2 = 0;
				bool isReadOnly = false;
				// Defaults kept across loop passes. lowerRelative, upperRelative, isReadOnly,
				// isDirect and the direct text are all reassigned in every pass, whether the try
				// succeeds or the catch runs.
				string relativeValueDirect = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(494);
				int lowerRelative = 0;
				int relative = -1;
				int upperRelative = -1;
				bool isDirect = false;

				// j walks ChildNodes by position. The first lowerShapesCount children are read as
				// ids and element names are not checked, so comments or other nodes would shift
				// everything.
				for (i = 0; i < lowerShapesCount; i++)
				{
					lowerShapeids.Insert(i, Convert.ToInt64(matrixNode.ChildNodes[j].InnerText.Trim()));
					j += 1;
				}
				// The number of pair elements comes from an attribute. If there are fewer children
				// than this count, ChildNodes[j] returns null and the attribute access throws.
				int count = Convert.ToInt32(matrixNode.Attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62418)].Value.Trim());
				for(i=0;i<count;i++)
				{
					XmlAttributeCollection attributes = matrixNode.ChildNodes[j].Attributes;
					shapeid1 = Convert.ToInt64(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62478)].Value.Trim());
					shapeid2 = Convert.ToInt64(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62498)].Value.Trim());
					// The relative attribute is required. Only the bounds, read-only, direct flag
					// and direct text fall back to defaults.
					relative = Convert.ToInt32(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62518)].Value.Trim());
					try
					{
						lowerRelative = Convert.ToInt32(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62548)].Value.Trim());
						upperRelative = Convert.ToInt32(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62588)].Value.Trim());
					}
					catch(Exception)
					{
						// If either bound is missing or not an int, both become -1, even when the
						// lower bound has already parsed.
						lowerRelative = -1;
						upperRelative  = -1; 
					}
					try
					{
						isReadOnly = Convert.ToBoolean(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62700)].Value.Trim());
					}
					catch
					{
						isReadOnly = false;
					}
					try
					{
						isDirect = Convert.ToBoolean(attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62628)].Value.Trim());
					}
					catch
					{
						isDirect = false;
					}
					// The direct text is kept only when the direct flag is true. Otherwise it is
					// reset, so stale text from a previous pass never carries over.
					if (isDirect)
					{
						try
						{
							relativeValueDirect = attributes[OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(62658)].Value.Trim();
						}
						catch (Exception)
						{
							relativeValueDirect = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(494);
						}
					}
					else
						relativeValueDirect = OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(494);
					RelativeImportance rTmp = new RelativeImportance(shapeid1, shapeid2, relative, isDirect, relativeValueDirect, lowerRelative, upperRelative, isReadOnly);

					// As in Read, i is used as the insert position, which appends to an empty
					// list. j moves past this pair element.
					relativeMatrix.Insert(i, rTmp);
					j += 1;
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion


	}

	
}
