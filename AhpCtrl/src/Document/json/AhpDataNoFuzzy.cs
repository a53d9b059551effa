/*
 * Crisp counterpart of AhpDataFuzzy: AddExpert appends NoFuzzyExpert objects, and GetJson writes
 * them as the experts array of one JSON object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AhpCtrl.Document.json;

/// <summary>
/// The judgement data file (Doc.SaveJson): every expert's matrices.
/// </summary>
public class AhpDataNoFuzzy
{
    public NoFuzzyExpert[] experts
    {
        get => _experts.ToArray();
        set => _experts = new List<NoFuzzyExpert>(value);
    }

    private List<NoFuzzyExpert> _experts;

    /// <summary>
    /// expert_number only sets the list's starting capacity; more experts can still be added.
    /// </summary>
    public AhpDataNoFuzzy(int expert_number)
    {
        _experts = new List<NoFuzzyExpert>(expert_number);
    }

    public void AddExpert(NoFuzzyExpert expert)
    {
        _experts.Add(expert);
    }

    public string GetJson()
    {
        return JsonConvert.SerializeObject(this);
    }
}
