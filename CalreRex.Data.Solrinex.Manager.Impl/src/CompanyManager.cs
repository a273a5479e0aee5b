/*
 * Manages gtabfic rows whose CODTAB_GT equals the code SOCIET.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class CompanyManager : AbstractTabficManager, ICompanyManager
    {
        public CompanyManager() : base("SOCIET")
        {
        }
    }
}
