using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager for removal request rows.
    /// </summary>
    public interface IRemovalRequestManager : IManager<plande, uint>
    {
        /// <summary>
        /// Get volume of a cellar with searching options
        /// </summary>
        Task<double> GetVolume(ILanteNiaDal dal, Common.Query.FindOptions options);
    }
}
