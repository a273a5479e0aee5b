/*
 * Manages gtabfic rows whose CODTAB_GT equals the code SERVIC.
 */
namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ServiceManager : AbstractTabficManager, IServiceManager
    {
        public ServiceManager() : base("SERVIC")
        {
        }
    }
}
