/*
 * Keeps DOCADMIN documents in step with a movement through the REST API. Documents are found by
 * invoice number, patched one at a time by identifier, or deleted in bulk. CreateAssociation and
 * RemoveAssociation rewrite the numFacture field. DeleteAssociation either deletes never-used
 * pre-established documents or sets the others' loading-plan state to 'S'. Every HTTP reply is
 * traced by TreatResponse and every ExternalApiException by StoreError, both stamped with the
 * movement number passed in.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.External.Docadmin.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement.Common;
using BriroDor.Base;
using Id.Service.Caller;
using System.Text.Json;

namespace Id.Cuverie.Info.Business.External.Docadmin;

public class DocadminReceiptInterface
{
    /// <summary>
    /// Tenant data access: it gives the tenant for parameters, the API caller's context, and the
    /// inner Dal where trace rows are stored.
    /// </summary>
    private IDalCuverie dal;

    public DocadminReceiptInterface(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Reads the DOCADMIN parameters of the dal's tenant; each public method calls it once at its
    /// start.
    /// </summary>
    private async Task<DocadminParameters> GetParameters()
    {
        ApplicationParameters handler = ParametersHandler.GetInstance(dal.Tenant);
        return await handler.GetDocadminParameters();
    }

    /// <summary>
    /// Remet le numéro de facture à '.' sur les documents DOCADMIN associés à un mouvement,
    /// pour retirer l'association.
    /// Le numéro de facture recherché est préfixé si le mouvement date d'après PrefixDate.
    /// </summary>
    public async Task<bool> RemoveAssociation(AbstractMovementInfo movement)
    {
        DocadminParameters parameters = await GetParameters();
        string movementNumber = movement.MovementNumber;

        // A null PrefixDate never prefixes. Otherwise a movement at or after PrefixDate (Compare
        // >= 0) uses Prefix + number, e.g. prefix "X" and number "1234" give "X1234".
        if (parameters.PrefixDate != null)
        {
            if (DateTime.Compare(movement.MovementInstant, parameters.PrefixDate.Value) >= 0)
            {
                movementNumber = parameters.Prefix + movementNumber;
            }
        }

        IDictionary<string, string> patches = new Dictionary<string, string>();
        patches["numFacture"] = ".";

        // The documents are addressed by invoice number (the effective, possibly prefixed one),
        // not by key, and their numFacture is reset to '.'; the trace row gets the raw number.
        return await UpdateDocuments(DocumentIdentifierKind.InvoiceNumber, movementNumber, patches, movement.MovementNumber);
    }

    /// <summary>
    /// Associe les documents DOCADMIN au mouvement.
    ///
    /// Algorithme :
    /// 1. Calcule le numéro de facture effectif (préfixé si après PrefixDate)
    /// 2. Cherche les documents DOCADMIN dont invoiceNumber = movementNumber original
    /// 3. Pour chaque document trouvé, met à jour invoiceNumber avec le numéro effectif
    /// </summary>
    public async Task<bool> CreateAssociation(AbstractMovementInfo movement)
    {
        DocadminParameters parameters = await GetParameters();
        string movementNumber = movement.MovementNumber;

        if (parameters.PrefixDate != null)
        {
            if (DateTime.Compare(movement.MovementInstant, parameters.PrefixDate.Value) >= 0)
            {
                movementNumber = parameters.Prefix + movementNumber;
            }
        }

        IDictionary<string, string> patches = new Dictionary<string, string>();
        // When no prefix applies this is the raw number, so the patch writes back the value the
        // documents already hold.
        patches["numFacture"] = movementNumber;

        // Chercher les documents DOCADMIN avec le numéro de facture original (movement.MovementNumber)
        // pour les mettre à jour avec le numéro effectif (movementNumber)
        IList<DocumentHeaderInfo> documents = await GetDocuments(movement);
        // Null (failed or non-200 find) and an empty list both report false with nothing patched.
        if (documents == null || documents.Count == 0)
        {
            return false;
        }

        // One failed patch makes the result false, but the loop goes on so every remaining
        // document is still attempted.
        bool returnValue = true;
        foreach (DocumentHeaderInfo document in documents)
        {
            if (!await UpdateDocuments(
                DocumentIdentifierKind.UniqueKey,
                document.Identifier.ToString(),
                patches,
                movement.MovementNumber))
            {
                returnValue = false;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Supprime les associations DCA d'un mouvement.
    /// Les documents pré-établis jamais exploités sont supprimés.
    /// Si TopRankingCeilingLimit > 0, les autres documents passent à l'état 'S'.
    /// </summary>
    public async Task<bool> DeleteAssociation(AbstractMovementInfo movement, string movementNumber)
    {
        DocadminParameters parameters = await GetParameters();
        // With a limit of zero or less, documents that are not first-time are left untouched.
        bool manageTopRankingCeilingLimit = parameters.TopRankingCeilingLimit > 0;

        string invoiceNumber = movement.MovementNumber;
        // The lookup uses this computed number; the movementNumber argument only labels the trace
        // rows of the delete and state update.
        if (parameters.PrefixDate != null
            && DateTime.Compare(movement.MovementInstant, parameters.PrefixDate.Value) >= 0)
        {
            invoiceNumber = parameters.Prefix + invoiceNumber;
        }

        IList<DocumentHeaderInfo> documents = await GetDocuments(movement, invoiceNumber);
        // Documents never associated still carry the raw movement number.
        if ((documents == null || documents.Count == 0) && invoiceNumber != movement.MovementNumber)
        {
            documents = await GetDocuments(movement);
        }
        if (documents == null || documents.Count == 0)
        {
            return true;
        }

        // Splitting the keys lets deletion go out as one bulk call while state changes are sent as
        // single patches.
        IList<string> firstTimeDocuments = new List<string>();
        IList<string> alreadyExportedDocuments = new List<string>();

        bool returnValue = true;
        foreach (DocumentHeaderInfo document in documents)
        {
            // First-time means all of these: movement code exactly "P", DCA number, Crau and gamma
            // state empty after trimming spaces, and both mark counters zero; any other document
            // goes to the state list.
            if (string.Equals(document.MovementCode, "P")
                && string.Equals(document.DcaNumber.Trim(' '), "")
                && document.Mark.Mark == 0
                && document.Mark.MutationMark == 0
                && string.Equals(document.Mark.Crau.Trim(' '), "")
                && string.Equals(document.Gamma.State.Trim(' '), ""))
            {
                firstTimeDocuments.Add(document.Identifier.ToString());
            }
            else if (manageTopRankingCeilingLimit)
            {
                alreadyExportedDocuments.Add(document.Identifier.ToString());
            }
        }

        if (firstTimeDocuments.Count > 0)
        {
            await DeleteDocument(movementNumber, firstTimeDocuments);
        }

        if (alreadyExportedDocuments.Count > 0)
        {
            await UpdateState(alreadyExportedDocuments, "S", movementNumber);
        }

        return returnValue;
    }

    /// <summary>
    /// Patches etatPlanChargement key by key and stops at the first failure, so later keys are not
    /// sent; an empty list returns true.
    /// </summary>
    private async Task<bool> UpdateState(IList<string> keys, string state, string movementNumber)
    {
        IDictionary<string, string> patches = new Dictionary<string, string>
        {
            { "etatPlanChargement", state }
        };

        foreach (string key in keys)
        {
            if (!await UpdateDocuments(
                DocumentIdentifierKind.UniqueKey,
                key,
                patches,
                movementNumber))
            {
                return false;
            }
        }

        return true;
    }

    private async Task<bool> DeleteDocument(string movementNumber, IList<string> keys)
    {
        DocumentBulkDeleteModel bulkDelete = new DocumentBulkDeleteModel();
        foreach (string key in keys)
        {
            bulkDelete.idents.Add(new DocumentIdentifier()
            {
                Identifier = key,
                Kind = DocumentIdentifierKind.UniqueKey
            });
        }

        var basicRequest = new BasicBodyRequest<DocumentBulkDeleteModel>("DocumentServices/bulk_delete/", bulkDelete);
        try
        {
            RestResponse response = await DocadminApiCaller.CreateCaller(dal).Post(basicRequest);
            await TreatResponse("Suppression Document(s) (FaireSuppression)", movementNumber, response);
            // Success here is a 2xx status, while the trace row written just before also counts
            // 3xx as successful.
            return response.StatusCode >= System.Net.HttpStatusCode.OK && response.StatusCode < System.Net.HttpStatusCode.MultipleChoices;
        }
        catch (ExternalApiException e)
        {
            // Only ExternalApiException is caught and traced; any other exception reaches the
            // caller.
            await StoreError("Suppression Document(s) (FaireSuppression)", movementNumber, e);
            return false;
        }
    }

    /// <summary>
    /// One PATCH to DocumentServices/document/ sets every entry of patches on the document matched
    /// by identifier and kind; returns true on 2xx, false otherwise, tracing either way.
    /// </summary>
    private async Task<bool> UpdateDocuments(DocumentIdentifierKind identifierType, string identifier, IDictionary<string, string> patches, string movementNumber)
    {
        DocumentPatch documentPatch = new DocumentPatch()
        {
            Identifier = new DocumentIdentifier()
            {
                Kind = identifierType,
                Identifier = identifier
            },
            Values = patches
        };

        var basicRequest = new BasicBodyRequest<DocumentPatch>("DocumentServices/document/", documentPatch);
        try
        {
            RestResponse response = await DocadminApiCaller.CreateCaller(dal).Patch(basicRequest);
            await TreatResponse("ModifierDocument", movementNumber, response);
            return response.StatusCode >= System.Net.HttpStatusCode.OK && response.StatusCode < System.Net.HttpStatusCode.MultipleChoices;
        }
        catch (ExternalApiException e)
        {
            await StoreError("ModifierDocument", movementNumber, e);
            return false;
        }
    }

    /// <summary>
    /// Searches by the raw movement number, which documents keep until they are associated.
    /// </summary>
    private Task<IList<DocumentHeaderInfo>> GetDocuments(AbstractMovementInfo movement)
    {
        return GetDocuments(movement, movement.MovementNumber);
    }

    /// <summary>
    /// Filters on numFacture only. The find goes out as a PATCH, and only status 200 is
    /// deserialized; any other status or an ExternalApiException gives null, which callers handle
    /// like an empty result.
    /// </summary>
    private async Task<IList<DocumentHeaderInfo>> GetDocuments(AbstractMovementInfo movement, string invoiceNumber)
    {
        DocumentFindModel documentFind = new DocumentFindModel()
        {
            Filter = new DocumentFilter()
            {
                InvoiceNumber = invoiceNumber
            }
        };

        var basicRequest = new BasicBodyRequest<DocumentFindModel>("DocumentServices/find", documentFind);
        try
        {
            RestResponse response = await DocadminApiCaller.CreateCaller(dal).Patch(basicRequest);
            await TreatResponse("LectureDocumentMouvement", movement.MovementNumber, response);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                return JsonSerializer.Deserialize<IList<DocumentHeaderInfo>>(response.Content);
            }
        }
        catch (ExternalApiException e)
        {
            await StoreError("LectureDocumentMouvement", movement.MovementNumber, e);
            return null;
        }

        return null;
    }

    private async Task StoreError(string name, string movementNumber, ExternalApiException e)
    {
        // Error rows have return code 0, a false transfer flag and the exception message as text.
        suidoc interfaceDoc = new suidoc()
        {
            NUMMVT_MV = MappingTools.HandleString(movementNumber),
            METHOD_SP = name,
            MESSAG_SP = MappingTools.HandleString(e.Message),
            CODRET_SP = 0,
            TRNSOK_SP = MappingTools.BoolToString(false),
            TRCEXP_SP = DateTime.Now
        };
        await ManagerFactory.GetManager<IDocadminInterfaceTraceManager>().CreateAsync(dal.Dal, interfaceDoc);
    }

    private async Task TreatResponse(string name, string movementNumber, RestResponse response)
    {
        // Statuses 200 to 399 are traced as a successful transfer, 4xx and 5xx as failed.
        bool isOk = response.StatusCode switch
        {
            >= System.Net.HttpStatusCode.OK and < System.Net.HttpStatusCode.BadRequest => true,
            _ => false
        };

        // Keeps the raw response body and the numeric status cast to short, stamped with local
        // time.
        suidoc interfaceDoc = new suidoc()
        {
            NUMMVT_MV = MappingTools.HandleString(movementNumber),
            METHOD_SP = name,
            TRCEXP_SP = DateTime.Now,
            TRNSOK_SP = MappingTools.BoolToString(isOk),
            MESSAG_SP = MappingTools.HandleString(response.Content),
            CODRET_SP = (short) response.StatusCode
        };

        await ManagerFactory.GetManager<IDocadminInterfaceTraceManager>().CreateAsync(dal.Dal, interfaceDoc);
    }
}
