/*
 * Manager contract for mvtaff records. Its one extra call runs a FindOptions search through the
 * given data access handle and returns a list of strings.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public interface IMovementLocationHelperManager : IManager<mvtaff, uint>
    {
        /// <summary>
        /// GetMovementId
        /// </summary>
        /// <param name="dal">ILanteNiaDal</param>
        /// <param name="options">The options.</param>
        Task<IList<string>> GetMovementId(ILanteNiaDal dal, Common.Query.FindOptions options);
    }
}
