using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.WebApiCore.Hosting;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  /// <summary>
  /// Passes pallets, deletions and weights to the transport ticket system in the background, and
  /// resends pending ones on demand.
  /// </summary>
  public class VinitecaInterfaceFacade
  {
    private IDalApports dal;
    private QueuedHostedService queueService;

    public VinitecaInterfaceFacade(IDalApports dal, QueuedHostedService queueService)
    {
      this.dal = dal;
      this.queueService = queueService;
    }

    /// <summary>
    /// Determines whether this instance is interface active.
    /// </summary>
    /// <returns>
    /// A Task returns the boolean indicating if the interface is active that represents the asynchronous operation.
    /// </returns>
    private async Task<bool> IsInterfaceActive()
    {
      // The parameter is read per tenant, so the interface can be on for one tenant and off for
      // another.
      var parHandler = ParametersHandler.GetInstance(dal.Tenant);

      return await parHandler.WithVinitecaTicketTransportInterface();
    }

    /// <summary>
    /// Sends the specified palette.
    /// </summary>
    /// <param name="palette">The palette.</param>
    /// <param name="oldPalette">The previous state of the palette.</param>
    /// <returns>
    /// A Task that represents the asynchronous operation.
    /// </returns>
    internal async Task SendPalette(PaletteInfo palette, PaletteInfo oldPalette = null)
    {
      if (!await IsInterfaceActive()) return;

      // Returns as soon as the work is queued; the send itself runs later.
      DoAction(async handler => await handler.SendPalette(palette, oldPalette));
    }

    /// <summary>
    /// Deletes the palette.
    /// </summary>
    /// <param name="palette">The palette.</param>
    /// <returns>
    /// A Task that represents the asynchronous operation.
    /// </returns>
    internal async Task DeletePalette(PaletteInfo palette)
    {
      if (!await IsInterfaceActive()) return;

      DoAction(async handler => await handler.SendDeletedPalette(palette));
    }

    /// <summary>
    /// Sends the weight.
    /// </summary>
    /// <param name="palette">The palette.</param>
    /// <param name="weighingInformations">The weighing informations.</param>
    /// <returns>
    /// A Task that represents the asynchronous operation.
    /// </returns>
    internal async Task SendWeight(PaletteInfo palette, PaletteWeighingInfo weighingInformations)
    {
      if (!await IsInterfaceActive()) return;

      DoAction(async handler => await handler.SendWeight(palette, weighingInformations));
    }

    /// <summary>
    /// Does the action.
    /// </summary>
    /// <param name="action">The action.</param>
    private void DoAction(Func<VinitecaInterfaceHandler, Task> action)
    {
      // The tenant is cloned because the queued work outlives the caller's scope and its DAL.
      var tenant = dal.Tenant.Clone() as BriroDor.Base.TenantInfo;

      this.queueService.TaskQueue.QueueBackgroundWorkItemAsync(
      async cancelToken =>
      {
        using (var dal = BriroDor.Base.ManagerFactory.GetDalWrapper<IDalApports>(
            "DalApportsWrapper",
            tenant))
        {
          // Each queued item runs in its own transaction on its own DAL wrapper; if the action
          // throws, the commit is never reached.
          dal.Dal.OpenTransaction();

          var handler = new VinitecaInterfaceHandler(dal);

          await action.Invoke(handler);

          // The commit comes after the whole action, so transfer records written during the send
          // are kept together with it.
          dal.Dal.CommitTransaction();
        }
      });
    }

    /// <summary>
    /// Resends, in the calling thread and without a new transaction, the pallets of a year whose
    /// ticket or weight has not been marked as sent.
    /// </summary>
    public async Task Transfer(string year, IList<string> idents)
    {
      if (!await IsInterfaceActive()) return;

      var pendings = await GetPendingPalettesIdentifiers(year, idents);
      // Nothing is pending, so no pallet is read.
      if (pendings == null || pendings.Count == 0) return;

      var paletteMng = BriroDor.Base.ManagerFactory.GetManager<IPaletteManager>();
      var options = new FindOptions();
      options.AddCriterion(Criteria.Equals(PmcupalFields.ANNEEV_XX, year));
      options.AddCriterion(Criteria.In(PmcupalFields.IDTPAL_MP, pendings));

      var palettes = await paletteMng.GetAllAsync(dal.Dal, options);
      // A null result goes on to mapping, while an empty list returns.
      if (palettes != null && palettes.Count == 0) return;

      var handler = new VinitecaInterfaceHandler(dal);

      var weighingManager = BriroDor.Base.ManagerFactory.GetManager<IPaletteWeighingManager>();
      var weighingMapper = new MapperFactory().GetMapper<pmcupes, PaletteWeighingInfo>(true);

      var paletteInformations = MapperFacade.MapList<Data.Entities.Model.pmcupal, PaletteInfo>(palettes);

      foreach (var pal in paletteInformations)
      {
        // A pallet in state "SUP" is sent as a deletion and its weight is skipped.
        if (pal.CurrentState.Equals("SUP"))
        {
          await handler.SendDeletedPalette(pal);
        }
        else
        {
          await handler.SendPalette(pal);

          // Only a pallet in state "PES" has its weighing read and sent, right after the ticket.
          if (pal.CurrentState.Equals("PES"))
          {
            var weighingDAL = await weighingManager.GetForPalette(dal.Dal, pal.Identifier);
            PaletteWeighingInfo weighing = weighingMapper.Transform(weighingDAL);

            await handler.SendWeight(pal, weighing);
          }
        }
      }
    }

    private async Task<IList<string>> GetPendingPalettesIdentifiers(string year, IList<string> idents)
    {
      var mng = BriroDor.Base.ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
      // A pallet is pending when it has no transfer record or when its ticket or its weight is not
      // marked as sent.
      return await mng.GetPendingPalettesIdentifiers(dal.Dal, year, (trf) => trf == null || (!trf.VTKTRP_TR || !trf.VTKPES_TR), idents);
    }
  }
}
