/*
 * Saves a parcel status so that setting it again for the same surface and year reuses the matching
 * record instead of adding another. The input is validated first. A lookup then finds any existing
 * status, and the input is either given a new identifier or mapped over the found entity before a
 * single create-or-update save. Each save publishes a ParcelStatusUpdatedNotification built from
 * the saved entity.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;
using System.Linq;

namespace CalreRex.Info.Business.HarvestFollowUp.Advancement;

public class ParcelStatusWorker
{
    private readonly ILanteNiaDal dal;
    private readonly IMediator mediator;

    public ParcelStatusWorker(ILanteNiaDal dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }

    public async Task<ParcelStatusInfo> SetStatus(ParcelStatusHeaderInfo header)
    {
        var status = MapperFacade.Map<ParcelStatusHeaderInfo, ParcelStatusInfo>(header);
        // Validation runs before the lookup, so the lookup can rely on exactly one surface
        // identifier being set and, for a calreRex surface, on a harvester being present.
        await Validate(status);
        var currentStatus = await GetCurrentStatus(header);
        var manager = ManagerFactory.GetManager<IParcelStatusManager>();
        pmcueta pmcueta;
        // A fresh identifier is issued only when no record matches. Otherwise the input is mapped
        // onto the found entity through the update context.
        if (currentStatus == null)
        {
            status.Identifier = IdGen.GetId();
            pmcueta = MapperFacade.Map<ParcelStatusInfo, Data.Entities.Model.pmcueta>(status);
        } else
        {
            pmcueta = MapperFacade.Map<ParcelStatusInfo, Data.Entities.Model.pmcueta>(status , 
                new UpdateMappingContext<Data.Entities.Model.pmcueta>(currentStatus));
        }
        
        await manager.CreateOrUpdateAsync(dal, pmcueta);
        var result = MapperFacade.Map<Data.Entities.Model.pmcueta, ParcelStatusInfo>(pmcueta);
        await mediator.Publish(new ParcelStatusUpdatedNotification(result));
        return result;
    }

    /// <summary>
    /// Reads the header, not the mapped status. An iDViniteca identifier is tried first and matched
    /// with the year alone. A calreRex surface is matched on year, harvester and surface, so the
    /// same surface under another harvester counts as a separate record. With neither identifier
    /// set it returns null. When several rows match, the first one returned is used.
    /// </summary>
    private async Task<pmcueta> GetCurrentStatus(ParcelStatusHeaderInfo status)
    {
        var manager = ManagerFactory.GetManager<IParcelStatusManager>();
        if (!string.IsNullOrEmpty(status.VinitecaSurfaceIdentifier))
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(nameof(pmcueta.ANNEEV_XX), status.Year),
                Criteria.Equals(nameof(pmcueta.IDTVTK_ME), status.VinitecaSurfaceIdentifier));
            return await manager.GetQuery(dal, options).FirstOrDefaultAsync();
        }
        if (!string.IsNullOrEmpty(status.SurfaceIdentifier))
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(nameof(pmcueta.ANNEEV_XX), status.Year),
                Criteria.Equals(nameof(pmcueta.CODTIE_TI), status.Harvester),
                Criteria.Equals(nameof(pmcueta.IDENTP_SU), status.SurfaceIdentifier));
            return await manager.GetQuery(dal, options).FirstOrDefaultAsync();
        }
        return null;
    }

    /// <summary>
    /// Throws a DataValidationException holding all collected failures when any rule fails, before
    /// anything is saved or published.
    /// </summary>
    private async Task Validate(ParcelStatusInfo status)
    {
        var validator = new ParcelStatusValidator(dal);
        var result = new ValidationResult();
        await validator.Validate(status, result);
        if(!result.IsValid)
        {
            throw new Id.Common.Validation.DataValidationException(result);
        }
    }
}
