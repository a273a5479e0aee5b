/*
 * Declares async queries over attestation documents stored as patsdoc, each call going through a
 * caller-supplied ILanteNiaDal.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Attestation;

public interface IAttestationDocumentManager : IManager<patsdoc, uint>
{
    Task<IList<AttestationDocument>> GetDocumentAbstracts(ILanteNiaDal dal, string company, string type,
        string? year = null);
    
    /// <summary>
    /// The nullable result means no attestation may match.
    /// </summary>
    Task<patsdoc?> GetPdf(ILanteNiaDal dal, string company, string type, string year, string third);
}
