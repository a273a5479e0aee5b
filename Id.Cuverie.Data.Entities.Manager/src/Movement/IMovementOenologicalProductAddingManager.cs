using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtpoa" rows.
    /// </summary>
    public interface IMovementOenologicalProductAddingManager : IManager<mvtpoa, uint>
    {
        Task<IList<string>> GetMovementId(ILanteNiaDal dal, Id.Common.Query.FindOptions options);
    }
}
