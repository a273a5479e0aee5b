using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour lire les années <see cref="pannees" />
    /// </summary>
    public interface IYearManager : IManager<pannees, uint>
    {
        /// <summary>
        /// Charge l'année courante
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <returns>l'année courante</returns>
        Task<string> GetCurrent(ILanteNiaDal dal);
    }
}
