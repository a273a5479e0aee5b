/*
 * Binds the generic manager base to the docpdf entity with a uint key, supplying only how that key
 * is read.
 */
using Id.Cuverie.Data.Entities.Manager.Editions;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Editions;

/// <summary>
/// Implémentation du manager <see cref="IPdfDocumentManager"/>.
/// </summary>
public class PdfDocumentManager
    : AbstractManager<docpdf , uint>
    , IPdfDocumentManager
{
    /// <inheritdoc />
    public override uint GetKey(docpdf obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
