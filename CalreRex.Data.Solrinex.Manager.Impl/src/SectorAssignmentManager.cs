/*
 * Manages gtabfic rows whose CODTAB_GT equals the code SECTAF.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class SectorAssignmentManager : AbstractTabficManager, ISectorAssignmentManager
    {
        public SectorAssignmentManager() : base("SECTAF")
        {
        }
    }
}
