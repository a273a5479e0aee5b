using CalreRex.Data.Entities.Manager.Facturation.Attestation;
using CalreRex.Info.Model.Facturation.Attestation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation.Attestation;

/// <summary>
/// Mapper of <see cref="AttestationDocumentInfo"/>
/// </summary>
public class AttestationDocumentDataToInfo : AbstractGenericMapper<AttestationDocument, AttestationDocumentInfo>
{
    /// <summary>
    /// DO mapping
    /// </summary>
    /// <param name="source">Source object</param>
    /// <param name="context">Mapping context</param>
    /// <returns>Mapped object</returns>
    protected override AttestationDocumentInfo DoTransformation(AttestationDocument source, IMappingContext context) => new() {
        Third = source.Third,
        Year = source.Year
    };
}
