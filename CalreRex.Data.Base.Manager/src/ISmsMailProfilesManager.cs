/*
 * Extends IProfilesManager and declares no member of its own, like IMailProfilesManager.
 */
namespace CalreRex.Data.Base.Manager
{
    public interface ISmsMailProfilesManager : IProfilesManager
    {
    }
}
