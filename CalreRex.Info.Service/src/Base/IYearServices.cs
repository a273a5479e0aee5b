using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Years handled by the application. GetCurrent returns the application's current year, so
    /// callers need not compute it.
    /// </summary>
    public interface IYearServices : IService
    {
        /// <summary>
        /// Renvoie la liste des années gérées par l'application.
        /// </summary>
        /// <returns>Liste des années.</returns>
        Task<IList<YearInfo>> GetAll();

        /// <summary>
        /// Renvoie un année par son identifiant.
        /// </summary>
        /// <param name="annee">Identifiant de l'année.</param>
        /// <returns>L'année.</returns>
        Task<YearInfo> Get(string annee);

        /// <summary>
        /// Renvoie l'année actuelle de l'application.
        /// </summary>
        /// <returns>L'année actuelle.</returns>
        Task<YearInfo> GetCurrent();
    }
}
