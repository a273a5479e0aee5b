using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.CapitalShare;
using Id.Service.Base;

namespace CalreRex.Info.Service.CapitalShare
{
    /// <summary>
    /// Fonctions relatives aux parts sociales.
    /// </summary>
    public interface ICapitalShareServices : IService
    {
        /// <summary>
        /// Récupère la liste des lignes de parts sociales pour un tiers dans une société.
        /// </summary>
        /// <param name="societe">Clé de la société.</param>
        /// <param name="type">Type de part sociale (F ou N).</param>
        /// <param name="tiers">Clé du tiers.</param>
        /// <param name="produit">Clé du produit.</param>
        /// <returns>Intégralité des lignes de part sociale.</returns>
        Task<IList<CapitalShareStateInfo>> GetState(string societe, string type, string tiers = null, string produit = null);

        /// <summary>
        /// Renvoie l'état des parts sociales et des versements pour une société et un tiers séléctionné.
        /// </summary>
        /// <param name="model">Informations du tiers et de la société.</param>
        /// <returns>État des parts sociales et des versements pour une société et un tiers.</returns>
        Task<IList<CapitalShareStateInfo>> FindState(FindCapitalStateModel model);
    }
}
