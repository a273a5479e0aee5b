/*
 * Extends IProfilesManager and declares no member of its own.
 */
namespace CalreRex.Data.Base.Manager
{
    public interface IMailProfilesManager : IProfilesManager
    {
    }
}
