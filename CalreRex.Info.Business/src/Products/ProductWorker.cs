/*
 * Reads and writes products together with their per-year details (pprovaa rows) and per-year,
 * per-centre details (pprovac rows), which are stored apart from the pprorec product record. Reads
 * go through the base worker, and when a year is given, FillProductsDetails attaches that year's
 * detail rows to the loaded products in place. Writes rely on the base lifecycle hooks: the before
 * hooks align and stamp the yearly data, and the after hooks delete the affected detail rows and
 * insert fresh ones from the provided object. Deleting a product removes all of its detail rows.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Common.Info.Business.Worker;
using BriroDor.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Products;

public class ProductWorker : BasicApportsDataWorker<ProductInfo, pprorec>
{
    public ProductWorker(Data.Entities.IDalApports dal, Data.Base.IDalBase dalBase) : base(dal, dalBase)
    {
        ApplicationName = "VITPRE";
        OptionName = "PS_PROREC";
    }

    /// <summary>
    /// Empty FindOptions loads every product. The yearly dictionaries are only filled when a
    /// non-empty year is passed, and centre data additionally needs withCenterData.
    /// </summary>
    public async Task<IList<ProductInfo>> GetAll(string year = null, bool withCenterData = false)
    {
        IList<ProductInfo> result = await base.GetAll(new FindOptions());
        if (!string.IsNullOrEmpty(year))
        {
            await FillProductsDetails(result, year, withCenterData);
        }
        return result;
    }

    public async Task<ProductInfo> GetByCode(string code, string year = null, bool withCenterData = false)
    {
        ProductInfo result = await base.GetByCode(new ProductKey { Code = code });
        if (!string.IsNullOrEmpty(year))
        {
            // The single product is wrapped in a one-element list so it goes through the same
            // chunked filling as GetAll.
            IList<ProductInfo> list = new List<ProductInfo> {  result };
            await FillProductsDetails(list, year, withCenterData);
        }
        return result;
    }

    /// <summary>
    /// Mutates the given products in place and returns nothing. It issues one yearly query per
    /// chunk, plus one centre query per chunk when withCenterData is set.
    /// </summary>
    private async Task FillProductsDetails(IList<ProductInfo> list, string year, bool withCenterData)
    {
        if (list is null)
        {
            return;
        }
        
        var yearlyDetailsManager = ManagerFactory.GetManager<IProductYearlyDetailsManager>();
        var yearlyDetailsMapper = new MapperFactory().GetMapper<pprovaa, ProductYearlyInformations>(true);
        var centerYearlyDetailsManager = ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>();
        var centerYearlyDetailsMapper = new MapperFactory().GetMapper<pprovac, ProductYearlyCenterInformations>(true);
        
        // Codes are queried in chunks of 100 to keep each In filter bounded. For example, 250
        // products give chunks starting at 0, 100 and 200, of sizes 100, 100 and 50.
        int chunkSize = 100;
        for (int i = 0; i < list.Count; i += chunkSize)
        {
            // Codes must be unique within a chunk, because ToDictionary throws on a duplicate key.
            var sub = list.Skip(i).Take(chunkSize).ToDictionary(x => x.Code, x => x);

            var yearlyCriteria = new FindOptions();
            yearlyCriteria.AddCriterion(Criteria.Equals(PprovaaFields.ANNEEV_XX, year));
            yearlyCriteria.AddCriterion(Criteria.In(PprovaaFields.CODDEN_DM, sub.Keys));
            // Rows are filtered by the chunk's codes, so each row's CODDEN_DM is found in sub by
            // the lookup below.
            var yearlyResult = await yearlyDetailsManager.GetQuery(dal.Dal, yearlyCriteria).ReadOnly().ToListAsync();
            foreach (pprovaa item in yearlyResult)
            {
                var target = sub[item.CODDEN_DM];
                if (target.YearlySettings is null)
                {
                    target.YearlySettings = new Dictionary<string, ProductYearlyInformations>();
                }
                // Every row here has the requested year as ANNEEV_XX. Add throws if the product
                // already holds an entry for that year.
                sub[item.CODDEN_DM].YearlySettings.Add(item.ANNEEV_XX, yearlyDetailsMapper.Transform(item));
            }

            if (withCenterData)
            {
                var centerYearlyCriteria = new FindOptions();
                centerYearlyCriteria.AddCriterion(Criteria.Equals(PprovacFields.ANNEEV_XX, year));
                centerYearlyCriteria.AddCriterion(Criteria.In(PprovacFields.CODDEN_DM, sub.Keys));
                var centerYearlyResult = await centerYearlyDetailsManager.GetQuery(dal.Dal, centerYearlyCriteria).ReadOnly().ToListAsync();
                foreach (pprovac item in centerYearlyResult)
                {
                    var target = sub[item.CODDEN_DM];
                    if (target.YearlyCenterSettings is null)
                    {
                        target.YearlyCenterSettings = new Dictionary<string, IList<ProductYearlyCenterInformations>>();
                    }
                    // A product can have several centre rows for the same year, so the per-year
                    // list is created on the first row and appended to afterwards.
                    if (!sub[item.CODDEN_DM].YearlyCenterSettings.ContainsKey(item.ANNEEV_XX))
                    {
                        sub[item.CODDEN_DM].YearlyCenterSettings.Add(item.ANNEEV_XX, new List<ProductYearlyCenterInformations>());
                    }
                    sub[item.CODDEN_DM].YearlyCenterSettings[item.ANNEEV_XX].Add(centerYearlyDetailsMapper.Transform(item));
                }
            }
        }
    }

    protected override IAsyncValidator<ProductInfo> GetValidator(UpdateContext updateContext)
    {
        // When updateContext is null, the validator receives a null previous object.
        return new ProductValidator(dal as Data.Entities.IDalApports, updateContext?.PreviousObject);
    }

    protected override IAsyncValidator<ProductInfo> GetDeletionValidator()
    {
        return new ProductDeletionValidator(dal as Data.Entities.IDalApports);
    }

    protected override async Task BeforeCreation(ProductInfo newObject, CancellationToken cancellationToken = default)
    {
        CompleteYearlyInformations(newObject);
    }

    protected override async Task BeforeUpdate(ProductInfo providedObject, UpdateContext updateContext, CancellationToken cancellationToken = default)
    {
        CompleteYearlyInformations(providedObject);
    }

    protected override async Task BeforeValidation(ProductInfo newObject, UpdateContext updateContext, ProductInfo providedObject, CancellationToken cancellationToken = default)
    {
        // The yearly settings are copied before validation so the validator sees those that AfterUpdate writes.
        newObject.YearlySettings = providedObject?.YearlySettings ?? newObject.YearlySettings;
        newObject.YearlyCenterSettings = providedObject?.YearlyCenterSettings ?? newObject.YearlyCenterSettings;
    }

    /// <summary>
    /// Overwrites each child's ProductCode and Year with the product's code and the dictionary key.
    /// This way, the rows created later carry keys that match their parent, whatever the caller
    /// set. Null entries are skipped.
    /// </summary>
    private void CompleteYearlyInformations(ProductInfo product)
    {
        if (product.YearlySettings is not null)
        {
            foreach (var item in product.YearlySettings)
            {
                if (item.Value is null)
                {
                    continue;
                }
                item.Value.ProductCode = product.Code;
                item.Value.Year = item.Key;
            }
        }
        if (product.YearlyCenterSettings is not null)
        {
            foreach (var outer in product.YearlyCenterSettings)
            {
                if (outer.Value is null)
                {
                    continue;
                }
                foreach (var inner in outer.Value)
                {
                    inner.ProductCode = product.Code;
                    inner.Year = outer.Key;
                }
            }
        }
    }

    protected override async Task AfterDeletion(ProductInfo previousObject, CancellationToken cancellationToken = default)
    {
        // delete YearlyInformations and YearlyCenterInformations
        var criteria1 = new FindOptions();
        criteria1.AddCriterion(Criteria.Equals(PprovaaFields.CODDEN_DM, previousObject.Code));
        await ManagerFactory.GetManager<IProductYearlyDetailsManager>()
            .DeleteAllAsync(dal.Dal, criteria1);

        var criteria2 = new FindOptions();
        // This filter on the centre table is built with PprovacFields.
        criteria2.AddCriterion(Criteria.Equals(PprovacFields.CODDEN_DM, previousObject.Code));
        await ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>()
            .DeleteAllAsync(dal.Dal, criteria2);
    }

    protected override async Task AfterUpdate(ProductInfo newObject, pprorec newData, UpdateContext updateContext, ProductInfo providedObject, CancellationToken cancellationToken = default)
    {
        // Only the years present as keys are deleted, so rows for other years are kept. A year
        // mapped to null is deleted here but recreated by nothing, which clears that year.
        if (providedObject.YearlySettings is not null && providedObject.YearlySettings.Keys?.Count > 0)
        {
            var criteria = new FindOptions();
            criteria.AddCriterion(Criteria.Equals(PprovaaFields.CODDEN_DM, providedObject.Code));
            criteria.AddCriterion(Criteria.In(PprovaaFields.ANNEEV_XX, providedObject.YearlySettings.Keys));
            await ManagerFactory.GetManager<IProductYearlyDetailsManager>()
                .DeleteAllAsync(dal.Dal, criteria);
        }
        if (providedObject.YearlyCenterSettings is not null && providedObject.YearlyCenterSettings.Keys?.Count > 0)
        {
            var criteria = new FindOptions();
            criteria.AddCriterion(Criteria.Equals(PprovacFields.CODDEN_DM, providedObject.Code));
            criteria.AddCriterion(Criteria.In(PprovacFields.ANNEEV_XX, providedObject.YearlyCenterSettings.Keys));
            await ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>()
                .DeleteAllAsync(dal.Dal, criteria);
        }
        // Runs after the deletions so the reinserted rows do not collide with the old ones for the
        // same years.
        await CreateYearlyInformations(providedObject);
    }

    protected override async Task AfterCreation(ProductInfo newObject, pprorec raw, ProductInfo providedObject, CancellationToken cancellationToken = default)
    {
        await CreateYearlyInformations(providedObject);
    }

    /// <summary>
    /// Inserts one row per non-null yearly entry and one row per item in each non-null centre list,
    /// awaiting each CreateAsync in turn.
    /// </summary>
    private async Task CreateYearlyInformations(ProductInfo providedObject)
    {
        if (providedObject.YearlySettings is not null)
        {
            var manager = ManagerFactory.GetManager<IProductYearlyDetailsManager>();
            var mapper = new MapperFactory().GetMapper<ProductYearlyInformations, pprovaa>(true);
            foreach (var item in providedObject.YearlySettings)
            {
                if (item.Value is not null)
                {
                    var entity = mapper.Transform(item.Value);
                    await manager.CreateAsync(dal.Dal, entity);
                }
            }
        }
        if (providedObject.YearlyCenterSettings is not null)
        {
            var manager = ManagerFactory.GetManager<IProductCenterYearlyDetailsManager>();
            var mapper = new MapperFactory().GetMapper<ProductYearlyCenterInformations, pprovac>(true);
            foreach (var outer in providedObject.YearlyCenterSettings)
            {
                if (outer.Value is not null)
                {
                    foreach (var inner in outer.Value)
                    {
                        var entity = mapper.Transform(inner);
                        await manager.CreateAsync(dal.Dal, entity);
                    }
                }
            }
        }
    }
}
