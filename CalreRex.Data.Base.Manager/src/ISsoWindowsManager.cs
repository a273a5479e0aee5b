/*
 * Extends the bssowin manager, keyed by uint, with async lookups that resolve a possibly null
 * domain and user pair.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace CalreRex.Data.Base.Manager
{
    public interface ISsoWindowsManager : IManager<bssowin, uint>
    {
        /// <summary>
        /// Returns only the user code string, which may be null.
        /// </summary>
        Task<string?> GetUserCode(ILanteNiaDal dal, string? domain, string? user);
        /// <summary>
        /// Takes the same inputs as GetUserCode but returns the whole butilis record, or null.
        /// </summary>
        Task<butilis?> GetUser(ILanteNiaDal dal, string? domain, string? user);
    }
}
