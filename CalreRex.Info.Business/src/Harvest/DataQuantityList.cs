namespace CalreRex.Info.Business.Harvest
{
    /// <summary>
    /// Weights summed per code (or per pair of codes), to find the heaviest one.
    /// </summary>
    public class DataQuantityList
    {
        private readonly Dictionary<(string, string), double> quantities = new();

        public void Add(string code, double weight)
        {
            Add(code, null, weight);
        }

        public void Add(string code1, string code2, double weight)
        {
            var key = (code1, code2);
            quantities[key] = quantities.GetValueOrDefault(key) + weight;
        }

        /// <summary>
        /// The codes of the heaviest entry; on a tie, the one added first. Null codes when empty.
        /// </summary>
        public Tuple<string, string> GetMaxCodes()
        {
            if (quantities.Count == 0)
            {
                return Tuple.Create<string, string>(null, null);
            }

            var max = quantities.MaxBy(x => x.Value).Key;
            return Tuple.Create(max.Item1, max.Item2);
        }

        public string GetSingleMaxCode()
        {
            return GetMaxCodes().Item1;
        }
    }
}
