/*
 * Stores one judgement matrix for JSON: the upper shape's id, its lower shapes' ids in AddLowerIds
 * order, and one NoFuzzyRelative per pair added through AddRelative; the arrays read out are
 * copies of the lists.
 */
using System.Collections.Generic;

namespace AhpCtrl.Document.json;

/// <summary>
/// The crisp counterpart of FuzzyMatrix: one judgement matrix with one value per pair.
/// </summary>
public class NoFuzzyMatrix
{
    public long upper_id { get; set; }

    public long[] lower_ids
    {
        get => _lower_ids.ToArray();
        set => _lower_ids = new List<long>(value);
    }

    public NoFuzzyRelative[] relatives
    {
        get => _relatives.ToArray();
        set => _relatives = new List<NoFuzzyRelative>(value);
    }

    private List<long> _lower_ids;
    private List<NoFuzzyRelative> _relatives;

    /// <summary>
    /// The two counts only size the lists up front; fewer or more items may be added.
    /// </summary>
    public NoFuzzyMatrix(long upper_id, int lower_ids_count, int relative_count)
    {
        this.upper_id = upper_id;
        _lower_ids = new List<long>(lower_ids_count);
        _relatives = new List<NoFuzzyRelative>(relative_count);
    }

    public void AddLowerIds(long id)
    {
        _lower_ids.Add(id);
    }

    /// <summary>
    /// Each call adds a new entry, even for a pair already present.
    /// </summary>
    public void AddRelative(long id1, long id2, double value)
    {
        _relatives.Add(new NoFuzzyRelative(id1, id2, value));
    }
}

public class NoFuzzyRelative
{
    public long id1 { get; set; }
    public long id2 { get; set; }
    public double value { get; set; }

    public NoFuzzyRelative(long id1, long id2, double value)
    {
        this.id1 = id1;
        this.id2 = id2;
        this.value = value;
    }
}
