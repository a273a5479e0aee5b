using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Marc
{
    /// <summary>
    /// Manager for impmarc records, keyed by NUMENR_XX.
    /// </summary>
    public class ImportedMarcManager : AbstractManager<impmarc, uint>, 
                                       IImportedMarcManager
    {
        /// <summary>
        /// Retourne la valeur de la clef primaire de l'objet
        /// </summary>
        public override uint GetKey(impmarc obj)
        {
            // A null record yields key 0 rather than throwing.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
