/*
 * Defines a key type that only passes the fixed string "REGREV" to its base constructor.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class CisternGroupingPk: AbstractTabficPk
    {
        public CisternGroupingPk() : base("REGREV")
        { }
    }
}
