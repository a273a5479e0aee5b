using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des sociétés facturantes tiers <see cref="ptiesop"/>
    /// </summary>
    public interface IThirdBillingCompanyManager : IManager<ptiesop, uint>
    {
        /// <summary>
        /// Chargement des sociétés facturantes rattachées aux codes tiers passés en paramètres
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="id">codes tiers</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <returns>la liste des sociétés facturantes</returns>
        Task<IList<ptiesop>> GetCompaniesByThirds(ILanteNiaDal dal, IList<string> id, UserContext context);

        /// <summary>
        /// Retourne les codes des sociétés filtrées en fonction des droits de l'utilisateur.
        /// </summary>
        /// <param name="dal">La source de données.</param>
        /// <param name="id">Liste des codes des sociétés à traiter.</param>
        /// <param name="context">Le contexte de l'utilisateur.</param>
        /// <returns>Retourne les codes des sociétés filtrées en fonction des droits de l'utilisateur.</returns>
        Task<IList<string>> FilterByAccessRights(ILanteNiaDal dal, IList<string> id, UserContext context);
    }
}
