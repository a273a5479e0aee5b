/*
 * Manages gtabfic rows whose CODTAB_GT equals PART03, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData03Manager : AbstractTabficManager, IThirdCustomData03Manager
    {
        public ThirdCustomData03Manager() : base("PART03")
        {
        }
    }
}
