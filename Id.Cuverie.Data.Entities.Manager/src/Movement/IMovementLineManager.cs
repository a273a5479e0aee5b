using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager for movement line rows.
    /// </summary>
    public interface IMovementLineManager : IManager<mvtlig, uint>
    {
        /// <summary>
        /// Get 
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="movementId">movement id</param>
        Task<mvtlig> GetByMovementId(ILanteNiaDal dal, string movementId);


        /// <summary>
        /// GetAllByMovementId
        /// </summary>
        /// <param name="options">options for get lines</param>
        Task<IList<string>> GetAllByMovementId(ILanteNiaDal dal, Common.Query.FindOptions options);


        /// <summary>
        /// Operation information for lines of one wine tank, further filtered by the options.
        /// </summary>
        Task<IList<OperationInformations>> GetLinesForInformations(ILanteNiaDal dal, string wineTank, Common.Query.FindOptions options);


        /// <summary>
        /// Get the oldest operation for movements
        /// </summary>
        /// <param name="dal">SQL connection handler</param>
        /// <param name="options">Options for searching movements</param>
        Task<DateTime?> GetMinOperationDateTime(ILanteNiaDal dal, Common.Query.FindOptions options);

        /// <summary>
        /// Get all movement lines with included all the operations for each movement line
        /// </summary>
        Task<IList<MovementLineAndOperationData>> GetAllWithOperations(ILanteNiaDal dal, Common.Query.FindOptions options);
		/// <summary>
		/// Groups lines by the given break levels, in the order listed.
		/// </summary>
		Task<IList<mvtlig>> Aggregate(ILanteNiaDal dal, Common.Query.FindOptions options, IList<MovementLineBreakCriteria> breaks);
	}
}
