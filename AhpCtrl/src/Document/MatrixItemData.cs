using System.Drawing;

namespace AhpCtrl.Document;

/// <summary>
/// One expert's value for a single matrix entry, with the colour of its chart bar.
/// </summary>
public class MatrixItemData
{
    /// <summary>
    /// 专家ID
    /// </summary>
    public string ExpertID { get; }

    /// <summary>
    /// 值
    /// </summary>
    public double Value { get; }

    /// <summary>
    /// 值对应的柱颜色
    /// </summary>
    public Color BarColor { get; } = Color.Blue;

    /// <summary>
    /// 矩阵中某个位置    专家写的    数据
    /// </summary>
    /// <param name="expertID">专家ID</param>
    /// <param name="value">值</param>
    /// <param name="barColor">值对应的柱颜色</param>
    public MatrixItemData(string expertID, double value, Color barColor)
    {
        ExpertID = expertID;
        Value = value;
        // This is the only constructor, so it always replaces the Blue initializer.
        BarColor = barColor;
    }
}
