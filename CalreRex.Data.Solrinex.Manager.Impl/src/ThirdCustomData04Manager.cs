/*
 * Manages gtabfic rows whose CODTAB_GT equals PART04, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData04Manager : AbstractTabficManager, IThirdCustomData04Manager
    {
        public ThirdCustomData04Manager() : base("PART04")
        {
        }
    }
}
