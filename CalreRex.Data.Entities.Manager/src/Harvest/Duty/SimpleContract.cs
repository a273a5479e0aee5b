/*
 * Identifies a contract by year, company, number and index, all held as strings.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty
{
    public class SimpleContract
    {
        public string Year { get; set; }

        public string Company { get; set; }

        public string Number { get; set; }

        public string Index { get; set; }
    }
}
