/*
 * Maps town and grape variety pairs to a vintage group for one Year, with a town-wide fallback
 * when no exact pair exists.
 */
namespace CalreRex.Data.Entities.Manager.Base;

public class VintageGroupLookup
{
    private IDictionary<(string, string), string> lookup;
    
    
    public string Year { get; }
    
    public VintageGroupLookup(string year)
    {
        Year = year;
        lookup = new Dictionary<(string, string), string>();
    }

    public void Add(string town, string grapeVariety, string vintageGroup)
    {
        // Dictionary.Add throws on a duplicate pair; a null variety stores the town-wide default.
        lookup.Add((town, grapeVariety), vintageGroup);
    }

    public string GetVintageGroup(string town, string grapeVariety)
    {
        string value = null;
        if (!lookup.TryGetValue((town, grapeVariety), out value))
        {
            // Falls back to the (town, null) entry; if that is absent too, null is returned.
            lookup.TryGetValue((town, null), out value);    
        }

        return value;
    }
}
