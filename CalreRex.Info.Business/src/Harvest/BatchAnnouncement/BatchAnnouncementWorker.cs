/*
 * Registers a client connection for batch announcements, and turns a submitted announcement into a
 * notification that is published through the mediator. On submission it reads the current harvest
 * year. It then loads the named batches for that year and center, together with their dock line,
 * in one joined query. Finally it copies the dock, product and grape variety onto each submitted
 * association before publishing. Register needs only the data access, while SubmitAnnouncement
 * also needs the mediator given to the constructor.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mediator;
using BriroDor.Base;
using System.Text.Json;

namespace CalreRex.Info.Business.Harvest.BatchAnnouncement;
public class BatchAnnouncementWorker
{

    private readonly IDalApports dal;

    /// <summary>
    /// The constructor treats this as optional, but only the submit path uses it, so a worker built
    /// without it can register but cannot submit.
    /// </summary>
    private readonly IMediator mediator;

    public BatchAnnouncementWorker(IDalApports dal, IMediator mediator = null)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    public async Task Register(string userName, string machine, string center, string connectionId)
    {
        var handler = new BatchAnnouncementHandler(dal);

        await handler.Register(new BatchAnnouncementSettings() { UserName = userName, WeighingMachineId = machine, Center = center, ConnectionId = connectionId });
    }

    public async Task SubmitAnnouncement(BatchAnnouncementModel model)
    {

        var notifModel = await CreateSubmitModel(model);

        await mediator.Publish<BatchAnnouncementNotification>(new BatchAnnouncementNotification() { WeighingMachine = model.WeighingMachine, Center = model.Center, User = model.User, BatchAnnouncement = notifModel });
    }

    private async Task<BatchAnnouncementNotificationModel> CreateSubmitModel(BatchAnnouncementModel model)
    {
        var result = new BatchAnnouncementNotificationModel() { PaletteId = model.PaletteId, Associations = new List<BatchAnnouncementNotificationModel.AnnouncementAssociation>() };

        var year = await ParametersHandler.GetInstance(dal.Tenant).GetCurrentYear();

        var batches = await GetBatches(year, model.Center, model.Associations.Select(a => a.Batch));

        // The output keeps the input order and has one entry per submitted association, duplicates
        // included; a batch that the query did not return keeps a null dock, product and grape
        // variety.
        foreach (var baseAssociation in model.Associations)
        {
            var batchWithDock = batches.FirstOrDefault(b => b.Batch.NUMLOT_LO.Equals(baseAssociation.Batch));

            var association = new BatchAnnouncementNotificationModel.AnnouncementAssociation() { Batch = baseAssociation.Batch, CratesCount = baseAssociation.CratesCount };

            association.Dock = batchWithDock?.Dock?.NUMAFF_LQ;
            association.Product = batchWithDock?.Batch?.CODDEN_DM;
            association.GrapeVariety = batchWithDock?.Batch?.CODCEP_CE;

            result.Associations.Add(association);
        }

        return result;
    }

    private record BatchWithDock(pbplots Batch, plquais Dock);
    private async Task<IList<BatchWithDock>> GetBatches(string year, string center, IEnumerable<string> batches)
    {
        var batchManager = ManagerFactory.GetManager<IGrapesBatchManager>();
        var dockLineManager = ManagerFactory.GetManager<ICenterDockLineManager>();

        return await batchManager.GetQuery(dal.Dal)
                .LeftJoin(dockLineManager.GetQuery(dal.Dal),
                b => new { b.CODCEN_CN, DockLine = (b.LIGTRV_LQ != 0) ? b.LIGTRV_LQ : b.NUMLIG_LQ},
                l => new { l.CODCEN_CN, DockLine = l.NUMLIG_LQ},
                (b, l) => new { Batch = b, DockLine = l})
                .Where(b => b.Batch.ANNEEV_XX.Equals(year) && b.Batch.CODCEN_CN.Equals(center) && batches.Contains(b.Batch.NUMLOT_LO))
                .Select(x => new BatchWithDock(x.Batch, x.DockLine))
                .ToListAsync();
    }
}
