/*
 * Manages gtabfic rows whose CODTAB_GT equals PART07, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData07Manager : AbstractTabficManager, IThirdCustomData07Manager
    {
        public ThirdCustomData07Manager() : base("PART07")
        {
        }
    }
}
