using System.Collections.Generic;
using System.Drawing;

namespace AhpCtrl.Document;

/// <summary>
/// A flagged entry for the pair Shape1ID and Shape2ID in matrix MatrixUpperID, with the spread of
/// values across experts.
/// </summary>
public class ExceptDataOfMatrixItem
{
    /// <summary>
    /// 异常原因
    /// </summary>
    public string ExceptReason { get; }

    /// <summary>
    /// 所属矩阵
    /// </summary>
    public long MatrixUpperID { get; }

    /// <summary>
    /// 形1ID
    /// </summary>
    public long Shape1ID { get; }

    /// <summary>
    /// 形2ID
    /// </summary>
    public long Shape2ID { get; }

    /// <summary>
    /// 各专家最大差异
    /// </summary>
    public double MaxDiff { get; }

    /// <summary>
    /// 各专家平均分
    /// </summary>
    public double Avg { get; }

    /// <summary>
    /// 各专家标准差
    /// </summary>
    public double Std { get; }

    /// <summary>
    /// 所有专家的具体数据
    /// </summary>
    public List<MatrixItemData> ItemDatas { get; }

    /// <summary>
    /// 矩阵中的一项
    /// </summary>
    /// <param name="exceptReason">异常原因</param>
    /// <param name="matrixUpperID">所属矩阵</param>
    /// <param name="shape1ID">形1ID</param>
    /// <param name="shape2ID">形2ID</param>
    /// <param name="maxDiff">各专家最大差异</param>
    /// <param name="avg">各专家平均分</param>
    /// <param name="std">各专家标准差</param>
    /// <param name="itemDatas">所有专家的具体数据</param>
    public ExceptDataOfMatrixItem(string exceptReason, long matrixUpperID, long shape1ID, long shape2ID,
        double maxDiff, double avg, double std, List<MatrixItemData> itemDatas)
    {
        ExceptReason = exceptReason;
        MatrixUpperID = matrixUpperID;
        Shape1ID = shape1ID;
        Shape2ID = shape2ID;
        MaxDiff = maxDiff;
        Avg = avg;
        Std = std;
        // Keeps the caller's list itself, so later changes on either side show in both; a null
        // list makes lookups and adds throw.
        ItemDatas = itemDatas;
    }

    /// <summary>
    /// 通过索引获取一个矩阵具体数据
    /// </summary>
    /// <param name="index">索引</param>
    /// <returns>该位置处矩阵的具体数据</returns>
    public MatrixItemData GetMatrixItemDataOfExpertByIndex(int index)
    {
        // An index outside ItemDatas throws ArgumentOutOfRangeException.
        return ItemDatas[index];
    }

    /// <summary>
    /// 增加一项
    /// </summary>
    /// <param name="data">数据实体</param>
    public void AddItemData(MatrixItemData data)
    {
        // MaxDiff, Avg and Std are fixed at construction and do not change when items are added.
        ItemDatas.Add(data);
    }

    /// <summary>
    /// 增加一项
    /// </summary>
    /// <param name="expertID">专家ID</param>
    /// <param name="value">值</param>
    /// <param name="barColor">柱颜色</param>
    public void AddItemData(string expertID, double value, Color barColor)
    {
        var data = new MatrixItemData(expertID, value, barColor);
        ItemDatas.Add(data);
    }
}
