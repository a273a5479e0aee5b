/*
 * Manages gtabfic rows whose CODTAB_GT equals PART02, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData02Manager : AbstractTabficManager, IThirdCustomData02Manager
    {
        public ThirdCustomData02Manager() : base("PART02")
        {
        }
    }
}
