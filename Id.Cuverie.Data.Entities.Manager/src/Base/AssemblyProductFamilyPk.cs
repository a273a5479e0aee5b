/*
 * Tabled key whose predicate is restricted to the REGASF kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class AssemblyProductFamilyPk : AbstractTabficPk
    {
        public AssemblyProductFamilyPk() : base("REGASF")
        {
        }
    }
}
