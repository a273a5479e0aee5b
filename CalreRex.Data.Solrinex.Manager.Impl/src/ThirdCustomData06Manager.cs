/*
 * Manages gtabfic rows whose CODTAB_GT equals PART06, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData06Manager : AbstractTabficManager, IThirdCustomData06Manager
    {
        public ThirdCustomData06Manager() : base("PART06")
        {
        }
    }
}
