using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Business.External.Docadmin;

/// <summary>
/// Façade publique pour l'interface DOCADMIN.
/// Fournit les méthodes de haut niveau pour associer, créer et supprimer
/// des associations mouvement ↔ DCA sur les documents DOCADMIN.
/// </summary>
public class DocadminInterfaceFacade
{
    private IDalCuverie dal;

    public DocadminInterfaceFacade(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Indique si l'interface DOCADMIN est active.
    /// </summary>
    public async Task<bool> IsInterfaceActive()
    {
        // Parameters are read per tenant on every call, so a change to the active flag takes
        // effect on the next call.
        DocadminParameters parameters = await ParametersHandler.GetInstance(dal.Tenant).GetDocadminParameters();
        return parameters.IsActive;
    }

    /// <summary>
    /// Associe les documents DOCADMIN correspondant au mouvement entrée/sortie.
    ///
    /// Pour les mouvements entrée/sortie :
    /// - le contrôle des volumes d'entrée doit être actif,
    /// - le paramètre CTRLRC_OP de l'opération doit être actif,
    /// puis l'association existante est retirée et recréée.
    /// </summary>
    public async Task AssociateDocuments(AbstractMovementInfo movement)
    {
        // Every public entry point re-checks IsActive; when it is off, no call reaches the
        // document service and nothing is logged.
        DocadminParameters parameters = await ParametersHandler.GetInstance(dal.Tenant).GetDocadminParameters();
        if (!parameters.IsActive)
        {
            return;
        }

        // Only input/output movements are handled; any other movement kind returns without action.
        if (movement is IoMovementInfo ioMovement)
        {
            if (!parameters.ControlInputVolumes)
            {
                return;
            }

            // The operation comes from the first compartment with a non-empty operation code; with
            // none, the code passed on is null.
            OperationInfo operation = await ReadOperation(GetFirstOperation(ioMovement));
            OperationHelper opHelper = new OperationHelper(dal);
            bool isInput = ioMovement.MovementKind.IsInput();
            // The parameter group depends on direction: "OXX" for inputs, "DXX" for outputs.
            bool controlReceipt = await opHelper.GetBooleanParameter(
                operation.Code,
                isInput ? "OXX" : "DXX",
                "CTRLRC_OP");
            if (!controlReceipt)
            {
                return;
            }

            // Removal runs before creation, so documents already carrying the prefixed number are
            // reset to '.' before the documents under the raw number are tagged. Without a prefix
            // both carry the raw number, and removing first would leave nothing to tag.
            DocadminReceiptInterface iface = new DocadminReceiptInterface(dal);
            if (parameters.PrefixDate != null && movement.MovementInstant >= parameters.PrefixDate.Value)
            {
                await iface.RemoveAssociation(movement);
            }
            await iface.CreateAssociation(movement);
        }
    }

    /// <summary>
    /// Supprime les associations DCA d'un mouvement supprimé.
    /// </summary>
    public async Task DeleteAssociatedDocuments(AbstractMovementInfo movement)
    {
        DocadminParameters parameters = await ParametersHandler.GetInstance(dal.Tenant).GetDocadminParameters();
        if (!parameters.IsActive)
        {
            return;
        }

        if (movement is IoMovementInfo)
        {
            if (!parameters.ManagePreEstablished)
            {
                return;
            }

            // For a date strictly after PrefixDate, the number gets the prefix; for example, with
            // Prefix "E" and number "1234", this gives "E1234".
            string movementNumber = movement.MovementNumber;
            if (parameters.PrefixDate != null && movement.MovementInstant > parameters.PrefixDate.GetValueOrDefault())
            {
                movementNumber = parameters.Prefix + movement.MovementNumber;
            }

            DocadminReceiptInterface iface = new DocadminReceiptInterface(dal);
            await iface.DeleteAssociation(movement, movementNumber);
        }
    }

    /// <summary>
    /// Retourne le code opération du premier compartiment dont l'opération est renseignée.
    /// </summary>
    private string GetFirstOperation(IoMovementInfo ioMovement)
    {
        // Returns null when no compartment has an operation code.
        var comp = ioMovement.CisternCompartments.FirstOrDefault(
            c => !string.IsNullOrEmpty(c.Operation));
        return comp?.Operation;
    }

    /// <summary>
    /// Lit une opération depuis la base de données.
    /// </summary>
    private async Task<OperationInfo> ReadOperation(string operationCode)
    {
        Data.Entities.Manager.Operation.IOperationManager manager =
            BriroDor.Base.ManagerFactory.GetManager<Data.Entities.Manager.Operation.IOperationManager>();
        BriroDor.Base.ILanteNiaDal localDal = dal.Dal;
        Data.Entities.Manager.Operation.OperationPk operationPk = new Data.Entities.Manager.Operation.OperationPk
        {
            Code = operationCode
        };
        Data.Entities.Model.operent operationData = await manager.GetByCode(localDal, operationPk).GetObjectAsync();
        return Id.Common.Mapping.MapperFacade.Map<Data.Entities.Model.operent, OperationInfo>(operationData);
    }
}
