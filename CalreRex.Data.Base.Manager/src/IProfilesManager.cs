/*
 * Declares an IManager over bprofil with uint; the mail and SMS profile managers extend it.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;

namespace CalreRex.Data.Base.Manager
{
    public interface IProfilesManager : IManager<bprofil, uint>
    {
    }
}
