using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour rechercher des <see cref="pcritqu">critères de qualité</see>
    /// </summary>
    public interface IQualityCriterionManager : IManager<pcritqu, uint>
    {
        /// <summary>
        /// requête sur tous les critère de qualité
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="options">critères de recherches (pagination, filtre et tri)</param>
        /// <returns>les critères de qualité correspondant au critères passés en paramètres</returns>
        Task<IList<QualityCriterionDetails>> Find(ILanteNiaDal dal, FindOptions options);
    }
}
