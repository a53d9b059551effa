/*
 * Holds one matrix keyed by upper_id, with a list of lower ids and a list of relatives, where each
 * relative ties two ids to a lower, middle and upper value. Both lists are private, exposed as
 * array copies and replaced with fresh copies of the input when their properties are set, so they
 * change in place only through the add and remove methods.
 */
using System.Collections.Generic;

namespace AhpCtrl.Document.json;

public class FuzzyMatrix
{
    public long upper_id { get; set; }

    public long[] lower_ids
    {
        // A new array on every read, so writing into the returned array does not reach _lower_ids.
        get => _lower_ids.ToArray();
        set => _lower_ids = new List<long>(value);
    }

    public FuzzyRelative[] relatives
    {
        get => _relatives.ToArray();
        set => _relatives = new List<FuzzyRelative>(value);
    }

    private List<long> _lower_ids;
    private List<FuzzyRelative> _relatives;

    public FuzzyMatrix(long upper_id, int lower_ids_count, int relative_count)
    {
        this.upper_id = upper_id;
        // Both counts are capacities only; the matrix starts with no lower ids and no relatives.
        _lower_ids = new List<long>(lower_ids_count);
        _relatives = new List<FuzzyRelative>(relative_count);
    }

    /// <summary>
    /// 向矩阵的列表ID标签中添加一个ID
    /// </summary>
    /// <param name="id">强制行ID</param>
    public void AddLowerIds(long id)
    {
        _lower_ids.Add(id);
    }

    /// <summary>
    /// 在列表ID中，通过索引来删除一个强制行ID
    /// </summary>
    /// <param name="index">列表中的索引</param>
    public void RemoveLowerIdsByIndex(int index)
    {
        _lower_ids.RemoveAt(index);
    }

    /// <summary>
    /// 在ID列表中，通过ID来删除一个强制行ID
    /// </summary>
    /// <param name="id">强制行ID</param>
    public void RemoveLowerIdsByID(long id)
    {
        // Stops at the first equal id, so if the same id was added twice, one copy remains.
        for (int i = 0; i < _lower_ids.Count; i++)
        {
            if (_lower_ids[i] == id)
            {
                _lower_ids.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// 添加一个矩阵中的实体项
    /// </summary>
    /// <param name="id1">第一个ID</param>
    /// <param name="id2">第二个ID</param>
    /// <param name="l">下界</param>
    /// <param name="m">中值</param>
    /// <param name="u">上界</param>
    public void AddRelative(long id1, long id2, double l, double m, double u)
    {
        // Nothing checks for an existing (id1, id2) pair, so a repeated call stores a second
        // relative for the same pair.
        var relative = new FuzzyRelative(id1, id2, l, m, u);
        _relatives.Add(relative);
    }

    /// <summary>
    /// 通过索引，删除矩阵中的实体项
    /// </summary>
    /// <param name="index">矩阵中的第index项</param>
    public void RemoveRelativeByIndex(int index)
    {
        _relatives.RemoveAt(index);
    }

    /// <summary>
    /// 通过id1和id2，删除矩阵中的实体项
    /// </summary>
    /// <param name="id1">第一个id</param>
    /// <param name="id2">第二个id</param>
    public void RemoveRelativeById1Id2(long id1, long id2)
    {
        for (int i = 0; i < _relatives.Count; i++)
        {
            // Both ids must match in their own positions: stored (3, 5) is not removed by a call
            // with (5, 3), and only the first match goes.
            if (_relatives[i].id1 == id1 && _relatives[i].id2 == id2)
            {
                _relatives.RemoveAt(i);
                break;
            }
        }
    }
}
