/*
 * Reads harvest parcels from the Process2Wine API for the current user. The list methods fetch
 * every field of the configured sector, filter them in memory against the search criteria and the
 * harvest status, and map them through the field mappers. The single-parcel method fetches one
 * field by its code. Before mapping to HarvestParcelInfo, fields are enriched with town, varietal,
 * farm and farmer names gathered by ParcelsDataCollector, and their town and varietal codes are
 * translated to local codes through Transcodifier. Geometries skip this enrichment and are mapped
 * without a context.
 */
using System.Linq.Expressions;
using CalreRex.Common.Tools;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.External.Process2Wine;
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine.Mapper;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine;

internal class Process2WineParcelsWorker(IDalApports dal)
    : AbstractProcess2WineWorker(dal), IHarvestParcelWorker
{
    public async Task<IList<HarvestParcelInfo>> GetParcels(FindParcelsModel criteria, bool withGeometry)
    {
        Process2WineApiCaller caller = await CreateCaller();
        string queryUri = "fields";
        if (!String.IsNullOrEmpty(caller.Parameters.SectorFilter))
        {
            queryUri += $"?fieldSection={Uri.EscapeDataString(caller.Parameters.SectorFilter)}";
        }

        ResultList<Field> result = await caller.DoGetCall<ResultList<Field>>(queryUri);
        // Filtering happens after the call because the API request carries only the sector filter.
        IList<Field> fields = await PostFilterFields(result.Data, criteria);
        await CompleteParcelsData(fields);
        HarvestParcelMappingContext context
            = new() { Parameters = caller.Parameters, WithGeometry = withGeometry };
        return MapperFacade.MapList<Field, HarvestParcelInfo>(fields, context);
    }

    public async Task<HarvestParcelInfo> GetParcel(string id, bool withGeometry)
    {
        Process2WineApiCaller caller = await CreateCaller();
        Field field = await caller.DoGetCall<Field>($"fields/{id}");
        // A field fetched by its code is not status filtered, so a parcel outside ToHarvest or
        // Harvested is still returned.
        await CompleteParcelsData([field]);
        HarvestParcelMappingContext context
            = new() { Parameters = caller.Parameters, WithGeometry = withGeometry };
        return MapperFacade.Map<Field, HarvestParcelInfo>(field, context);
    }

    public async Task<IList<ParcelGeometryInfo>> GetParcelGeometries(FindParcelsModel criteria)
    {
        Process2WineApiCaller caller = await CreateCaller();
        string restQuery = "fields";
        if (!String.IsNullOrEmpty(caller.Parameters.SectorFilter))
        {
            restQuery += $"?fieldSection={Uri.EscapeDataString(caller.Parameters.SectorFilter)}";
        }

        ResultList<Field> result = await caller.DoGetCall<ResultList<Field>>(restQuery);
        IList<Field> fields = await PostFilterFields(result.Data, criteria);
        return MapperFacade.MapList<Field, ParcelGeometryInfo>(fields, null);
    }

    private async Task<IList<Field>> PostFilterFields(IList<Field> data, FindParcelsModel? criteria)
    {
        // Without criteria the list is returned untouched, which also skips the harvest status
        // filter below.
        if (criteria is null)
        {
            return data;
        }

        Transcodifier transcodifier = new(dal);
        IQueryable<Field> query = data.AsQueryable();
        if (!String.IsNullOrEmpty(criteria.Entity))
        {
            query = query.Where(f => String.Equals(f.FarmCode, criteria.Entity));
        }
        if (criteria.Entities != null)
        {
            query = query.Where(f => criteria.Entities.Contains(f.FarmCode));
        }

        if (!String.IsNullOrEmpty(criteria.GrapeVariety))
        {
            // The local variety code is translated back to its possibly several Process2Wine
            // codes. If the lookup returns null, the criterion is dropped rather than treated as
            // no match.
            IList<string>? codes = await transcodifier.GetSource(CodeType.GrapeVariety, criteria.GrapeVariety);
            if (codes != null)
            {
                query = query.Where(f => codes.Contains(f.VarietalCode));
            }
        }

        if (!String.IsNullOrEmpty(criteria.Vineyard))
        {
            IList<string>? codes = await transcodifier.GetSource(CodeType.Vineyard, criteria.Vineyard);
            if (codes != null)
            {
                query = query.Where(f => codes.Contains(f.TownCode));
            }
        }

        // Applied whenever criteria exist: fields with any other harvest status are excluded.
        query = query.Where(f => f.FieldHarvestStatus == Field.HarvestStatus.ToHarvest
                              || f.FieldHarvestStatus == Field.HarvestStatus.Harvested);
        return query.ToList();
    }

    private async Task CompleteParcelsData(IList<Field> fields)
    {
        ParcelsDataCollector collector = await CollectData(fields);
        Transcodifier transcodifier = new(dal);
        foreach (Field field in fields)
        {
            // Names are looked up with the API codes before those codes are overwritten by their
            // local targets. Swapping the lines would search the collector with translated codes.
            field.TownName = GetValue(collector.Towns, field.TownCode, t => t.Name);
            field.TownCode = await transcodifier.GetTarget(CodeType.Vineyard, field.TownCode);
            field.VarietalName = GetValue(collector.Varietals, field.VarietalCode, v => v.Name);
            field.VarietalCode = await transcodifier.GetTarget(CodeType.GrapeVariety, field.VarietalCode);
            field.FarmName = GetValue(collector.Farms, field.FarmCode, f => f.Name);
            field.FarmerName = GetValue(collector.Persons, field.FarmerCode, p => p.Name);
        }
    }

    /// <summary>
    /// A null key, or a key absent from the dictionary, yields default, so an unknown code leaves
    /// the name null instead of throwing.
    /// </summary>
    private TResult? GetValue<T, TKey, TResult>(IDictionary<TKey, T> dict, TKey? key, Func<T, TResult?> extractor) where TKey : notnull
    {
        if (key is null)
        {
            return default;
        }
        return dict.TryGetValue(key, out T? st) ? extractor(st) : default;
    }

    private async Task<ParcelsDataCollector> CollectData(IList<Field> fields)
    {
        // Opens a second caller, reloading the user and the parameters, rather than reusing the
        // caller from the public method.
        Process2WineApiCaller caller = await CreateCaller();
        ParcelsDataCollector collector = new();
        await collector.GatherData(dal, caller, fields);
        return collector;
    }
}
