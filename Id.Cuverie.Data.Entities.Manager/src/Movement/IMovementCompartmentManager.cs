using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager for movement compartment rows.
    /// </summary>
    public interface IMovementCompartmentManager : IManager<mvtcom, uint>
    {
        /// <summary>
        /// Get all 
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="type">Movement type</param>
        /// <param name="annee">Movement year</param>
        /// <param name="centre">Movement center</param>
        /// <param name="numeroMarc">Marc number</param>
        /// <returns>List of movment id</returns>
        Task<IList<string>> GetMovementsForMarc(ILanteNiaDal dal, string type, string annee, string centre, string numeroMarc);

        /// <summary>
        /// Get lines with values
        /// </summary>
        Task<IList<mvtcom>> GetCompleteMovementsForMarc(ILanteNiaDal dal, string annee, string centre, string numeroMarc);
    }
}
