using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    /// <summary>
    /// Contrat applicatif pour les cuves ("cuve").
    /// </summary>
    public interface ITankManager : IManager<cuve, uint>
    {
        /// <summary>
        /// The last-emptied date and time comes back as a string, not a DateTime.
        /// </summary>
        Task<string> GetLastEmptyDateAndTime(ILanteNiaDal dal, string tankCode);
    }
}
