/*
 * Tabled key whose predicate is restricted to the COEFKV kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ConversionCoefficientPk : AbstractTabficPk
    {
        public ConversionCoefficientPk() : base("COEFKV")
        {
        }
    }
}
