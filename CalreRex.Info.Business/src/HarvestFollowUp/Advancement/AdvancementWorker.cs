/*
 * Reads, creates, updates and deactivates advancement records, converting between the stored
 * entity and the info model through the mapper. Create and update follow one pipeline: map or
 * merge the input, fill in the harvest date and user, and validate, throwing on any failure. They
 * then round the percentage to four decimals, save, map the saved entity back and publish a
 * notification. Deletion only clears the active flag and does not remove the row.
 */
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Advancement;

public class AdvancementWorker
{
    private readonly ILanteNiaDal dal;
    private readonly IMediator mediator;

    public AdvancementWorker(ILanteNiaDal dal, IMediator mediator)
    {
        this.dal = dal;
        this.mediator = mediator;
    }
    /// <summary>
    /// Throws DataNotFoundException when no record has this identifier, instead of returning null.
    /// </summary>
    public async Task<AdvancementInfo> GetAdvancement(string idt)
    {
        var avancement = await ManagerFactory.GetManager<IHarvestAdvancementManager>().GetByCode(dal, new HarvestAdvancementPk { Identifier =  idt}).GetObjectAsync();
        if (avancement == null)
        {
            throw new DataNotFoundException("Avancement non trouvé avec l'identifiant " + idt);
        }
        return MapperFacade.Map<Data.Entities.Model.pmcuavc, AdvancementInfo>(avancement);
    }

    public async Task<AdvancementInfo> AddAdvancement(AdvancementHeaderInfo header)
    {
        var avancement = MapperFacade.Map<AdvancementHeaderInfo, AdvancementInfo>(header);
        Complete(avancement);
        await Validate(avancement);
        var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

        // The identifier is generated only after validation passes, so rejected input never gets
        // one.
        avancement.Identifier = IdGen.GetId();
        // Rounding to four decimals happens after validation, so 42.123456 is stored as 42.1235.
        avancement.Advancement = Math.Round(avancement.Advancement, 4);
        var pmcuavc = MapperFacade.Map<AdvancementInfo, Data.Entities.Model.pmcuavc>(avancement);
        await manager.CreateOrUpdateAsync(dal, pmcuavc);
        // The returned info and the notification are built from the entity after the save, not
        // from the input.
        var created = MapperFacade.Map<Data.Entities.Model.pmcuavc, AdvancementInfo>(pmcuavc);
        await mediator.Publish(new AdvancementCreatedNotification(created));
        return created;
    }

    /// <summary>
    /// Runs every rule and, if any failure was collected, throws one DataValidationException that
    /// carries the whole result.
    /// </summary>
    private async Task Validate(AdvancementInfo avancement)
    {
        var validator = new AdvancementValidator(dal);
        var result = new ValidationResult();
        await validator.Validate(avancement, result);
        if(!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }
    public async Task DisableAdvancement(string idt)
    {
        var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

        var advancement = await manager.GetByCode(dal, new HarvestAdvancementPk { Identifier = idt }).GetObjectAsync();
        if (advancement == null)
        {
            throw new DataNotFoundException("Avancement non trouvé pour l'identifiant " + idt);
        }
        // The row is kept and only its active flag is cleared. The deleted notification carries
        // the record as mapped after that change.
        advancement.ACTIVE_XX = false;
        await manager.UpdateAsync(dal, advancement);
        await mediator.Publish(new AdvancementDeletedNotification(MapperFacade.Map<Data.Entities.Model.pmcuavc, AdvancementInfo>(advancement)));
    }
    public async Task<AdvancementInfo> UpdateAdvancement(string idt, AdvancementHeaderInfo header)
    {
        var manager = ManagerFactory.GetManager<IHarvestAdvancementManager>();

        var raw = await manager.GetByCode(dal, new HarvestAdvancementPk { Identifier = idt }).GetObjectAsync();
        if (raw == null)
        {
            throw new DataNotFoundException("Avancement non trouvé avec l'identifiant " + idt);
        }

        var advancementInfo = MapperFacade.Map<Data.Entities.Model.pmcuavc, AdvancementInfo>(raw);
        // The header is merged over the info mapped from the stored record, so the whole merged
        // record is completed and validated, not just the header.
        advancementInfo = MapperFacade.Merge(header, advancementInfo);
        Complete(advancementInfo);
        await Validate(advancementInfo);
        advancementInfo.Advancement = Math.Round(advancementInfo.Advancement, 4);
        // The update context maps onto the loaded entity, which is then saved with UpdateAsync
        // rather than CreateOrUpdateAsync.
        var result = MapperFacade.Map<AdvancementInfo, Data.Entities.Model.pmcuavc>(advancementInfo, new UpdateMappingContext<Data.Entities.Model.pmcuavc>(raw));

        await manager.UpdateAsync(dal, result);
        var updatedAdvancement = MapperFacade.Map<Data.Entities.Model.pmcuavc, AdvancementInfo>(result); 

        // The notification receives both the merged info used for the save and the info mapped
        // back from the saved entity.
        await mediator.Publish(new AdvancementUpdatedNotification(advancementInfo, updatedAdvancement));

        return updatedAdvancement;
    }
    /// <summary>
    /// A missing harvest date becomes the input date with its time dropped, keeping year, month and
    /// day. The user code is overwritten on every create and update with the current login's code.
    /// </summary>
    private void Complete(AdvancementInfo avancement)
    {
        if (avancement.HarvestDate == null)
        {
            avancement.HarvestDate = new DateTime(avancement.InputDateTime.Year, avancement.InputDateTime.Month, avancement.InputDateTime.Day);
        }
        avancement.User = LoginValidation.GetCurrentUserCode();

    }
}
