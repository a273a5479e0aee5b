/*
 * Changes an inventory's status by loading its header, setting the new status and saving it back,
 * so the change goes through the header worker's normal update path.
 */
using System;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping;
using Id.Cuverie.Model.Inventory;

namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryHandler
{
    public IDalCuverie dal;
    private Id.Common.Mediator.IMediator mediator;

    public InventoryHandler(IDalCuverie dal, Id.Common.Mediator.IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    public async Task ChangeStatus(string numero, InventoryHeaderInfo.InventoryStatus status)
    {
        // The header is read with its lines, which the validation requires.
        var worker = new InventoryHeaderWorker(dal, mediator) { GetDetails = true };
        var header = await worker.GetByCode(new InventoryHeaderKey { Number = numero });
        
        header.Status = status;
       
        // The same inventory number is used as the key, so the header that was loaded is the one
        // updated.
        await worker.Update(new InventoryHeaderKey { Number = numero }, header);
    }
}
