using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Contrat applicatif pour les types d'analyses ("anatyp").
    /// </summary>
    public interface ISampleTypeManager : IManager<anatyp, uint>
    {
        /// <summary>
        /// Takes the data access layer per call, so the caller picks the connection it runs on; the
        /// code in codana_at is the lookup key.
        /// </summary>
        Task<anatyp> GetByCodeAnaMandatory(ILanteNiaDal dal, string codana_at);
    }
}
