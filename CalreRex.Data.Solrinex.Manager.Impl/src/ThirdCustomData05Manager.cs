/*
 * Manages gtabfic rows whose CODTAB_GT equals PART05, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData05Manager : AbstractTabficManager, IThirdCustomData05Manager
    {
        public ThirdCustomData05Manager() : base("PART05")
        {
        }
    }
}
