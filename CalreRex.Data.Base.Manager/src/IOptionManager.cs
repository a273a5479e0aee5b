/*
 * Extends the generic bparmenu manager, keyed by uint, with one async option lookup.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace CalreRex.Data.Base.Manager
{
    public interface IOptionManager : IManager<bparmenu, uint>
    {
        /// <summary>
        /// Needs both the application and the option name, and the nullable result allows for no
        /// match.
        /// </summary>
        Task<bparmenu?> GetOption(ILanteNiaDal dal, string application, string option);
    }
}
