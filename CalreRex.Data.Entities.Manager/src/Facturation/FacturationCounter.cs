using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation;

/// <summary>
/// A counter type with the parts that prefix its numbers, each at its position.
/// </summary>
public class FacturationCounter
{
    public ptypcpt CounterInfos { get; set; }

    public IList<CounterPrefix> CounterPrefixes { get; set; } = new List<CounterPrefix>();

    public class CounterPrefix
    {
        public int Order { get; set; }

        public string DataCode { get; set; }
    }
}
