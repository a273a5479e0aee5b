/*
 * Manages gtabfic rows whose CODTAB_GT equals PART01, keyed by NUMENR_XX.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdCustomData01Manager : AbstractTabficManager, IThirdCustomData01Manager
    {
        public ThirdCustomData01Manager() : base("PART01")
        {
        }
    }
}
