/*
 * Manager contract for mvtlot records. GetQuantities returns a named pair of decimals, qtReel and
 * qtPrevu, for a FindOptions search.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public interface IMovementOenologicalProductBatchManager : IManager<mvtlot, uint>
    {
        Task<(decimal qtReel, decimal qtPrevu)> GetQuantities(ILanteNiaDal dal, Common.Query.FindOptions options);
    }
}
