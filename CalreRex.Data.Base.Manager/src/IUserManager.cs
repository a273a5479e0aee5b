/*
 * Extends the butilis manager, keyed by uint, with an async query that lists a user's groups as
 * strings.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace CalreRex.Data.Base.Manager
{
    public interface IUserManager : IManager<butilis, uint>
    {
        Task<IList<string>> GetGroups(ILanteNiaDal dal, string user);
    }
}
