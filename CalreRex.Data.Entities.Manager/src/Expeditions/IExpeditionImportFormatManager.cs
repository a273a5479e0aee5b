using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Expeditions
{
    /// <summary>
    /// Interface pour lire et modifier des formats d'import des expéditions <see cref="pfoimpe">
    /// </summary>
    public interface IExpeditionImportFormatManager : IManager<pfoimpe, uint>
    {
        /// <summary>
        /// Récupère un format d'import d'expédition dans l'entité par rapport à un code de centre.
        /// </summary>
        /// <param name="dal">source de données.</param>
        /// <param name="center">code du centre.</param>
        /// <returns>Format d'import d'expédition associé au centre.</returns>
        Task<pfoimpe> GetFormatForPressCenter(ILanteNiaDal dal, string center);
    }
}
