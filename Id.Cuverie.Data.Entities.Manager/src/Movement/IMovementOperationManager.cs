/*
 * Manager contract for mvtope records that adds a FindOptions-driven query returning a list of
 * strings through the given data access handle.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public interface IMovementOperationManager : IManager<mvtope, uint>
    {
        /// <summary>
        /// GetMovementId
        /// </summary>
        /// <param name="options">The options.</param>
        Task<IList<string>> GetMovementId(ILanteNiaDal dal, Common.Query.FindOptions options);
    }
}
