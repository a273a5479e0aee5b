using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Contracts
{
    /// <summary>
    /// Interface pour lire et modifier des pdf de contrats <see cref="pcttdoc"/>
    /// </summary>
    public interface IPdfContractManager : IManager<pcttdoc, uint>
    {
        /// <summary>
        /// Retourne la liste des pdf de contrats.
        /// </summary>
        /// <param name="dal">La source de données.</param>
        /// <param name="number">Le code du contrat associé au pdf.</param>
        /// <param name="company">Le code de la société associé au pdf.</param>
        /// <param name="index">L'index de la révision du pdf.</param>
        /// <param name="year">L'année du pdf.</param>
        /// <param name="third">Le code tiers associé au pdf.</param>
        /// <param name="context">Les droits de l'utilisateur</param>
        /// <returns>La liste des pdf de contrats.</returns>
        Task<IList<pcttdoc>> GetPdf(ILanteNiaDal dal, string number, string company, string index, string year, string third, UserContext context);
        /// <summary>
        /// Takes the same keys as GetPdf but returns only summaries that identify each pdf, so a
        /// list can be shown without loading every document.
        /// </summary>
        Task<IList<PdfContractSumUp>> GetPdfIdentifiers(ILanteNiaDal dal, string number, string company, string index, string year, string third,UserContext context);

        /// <summary>
        /// Loads a single pdf by its numeric entry key, under the user's access rights.
        /// </summary>
        Task<pcttdoc> GetPdfFromNum(ILanteNiaDal dal, uint numEn, UserContext context);
    }
}
