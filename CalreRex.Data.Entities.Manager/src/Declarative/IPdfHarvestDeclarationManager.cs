using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Declarative
{
    /// <summary>
    /// Interface pour lire des pdf de déclaration de récolte<see cref="pdrcdoc"/>.
    /// </summary>
    public interface IPdfHarvestDeclarationManager : IManager<pdrcdoc, uint>
    {
        /// <summary>
        /// Retourne la liste des années pour un apporteur.
        /// </summary>
        /// <param name="dal">Source des données.</param>
        /// <param name="harvester">Code apporteur.</param>
        /// <returns>La liste des années pour un apporteur.</returns>
        Task<IList<string>> GetYearsForHarvester(ILanteNiaDal dal, string harvester);
        /// <summary>
        /// Returns the harvest declaration pdf of one harvester for one year; the year is expected
        /// to be one listed by GetYearsForHarvester.
        /// </summary>
        Task<pdrcdoc> GetPdf(ILanteNiaDal dal, string harvester, string year );
    }
}
