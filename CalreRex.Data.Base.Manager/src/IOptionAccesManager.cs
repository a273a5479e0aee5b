/*
 * Declares an IManager over bdroitac with uint and adds no members.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;

namespace CalreRex.Data.Base.Manager
{
    public interface IOptionAccesManager : IManager<bdroitac, uint>
    {
    }
}
