/*
 * Concrete reader over the base class. Get loads one deadline by key, and GetAll loads every
 * deadline matching a find model. Both methods check company rights first, read entities in
 * read-only mode and map them to PaymentDeadlineInfo.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Facturation.Dues;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation.Dues;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using BriroDor.Base;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <inheritdoc/>
public class PaymentDeadlineReader : AbstractPaymentDeadlineReader
{
    /// <inheritdoc/>
    public PaymentDeadlineReader(IDalApports dal, string company)
        : base(dal, company)
    { }

    /// <inheritdoc/>
    public async Task<PaymentDeadlineInfo> Get(PaymentDeadlineKey key)
    {
        await CheckEntityRights();

        // The lookup uses the key's Identifier alone, which is why the company is checked after
        // the read.
        pechrem? entity = await ManagerFactory
            .GetManager<IPaymentDeadlineManager>()
            .GetByCode(dal.Dal, key.ToPrimaryKey())
            .ReadOnly()
            .GetObjectAsync();
        if (entity is null)
        {
            throw new DataNotFoundException();
        }

        // A record belonging to another company throws the same DataNotFoundException as a missing
        // one, so the two cases look alike to the caller.
        if (!entity.CODSOC_SO.Equals(company))
        {
            throw new DataNotFoundException();
        }

        return MapperFacade.Map<pechrem, PaymentDeadlineInfo>(entity);
    }

    /// <inheritdoc/>
    public async Task<IList<PaymentDeadlineInfo>> GetAll(PaymentDeadlineFindModel model)
    {
        await CheckEntityRights();

        // The options already carry the user's company restriction from the base class, not only
        // the model's filters.
        var query = await CreateFindOptions(model);

        IList<pechrem> entities = await ManagerFactory.GetManager<IPaymentDeadlineManager>()
            .GetQuery(dal.Dal, query)
            .ReadOnly()
            .ToListAsync();

        return MapperFacade.MapList<pechrem, PaymentDeadlineInfo>(entities);
    }
}
