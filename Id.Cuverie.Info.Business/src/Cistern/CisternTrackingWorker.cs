/*
 * Records cistern positions and computes travel times between positions, sites and third parties.
 * AddTracking validates a position, then queues background work that builds a tracking row, asks
 * the travel provider for a travel time toward the destination site, and replaces the cistern's
 * stored row. The other public methods compute the same kind of data or times on demand without
 * storing anything. Provider settings are read from the database on every call, and only the "GGM"
 * name yields a provider. Results for point-to-point requests are cached per tenant for one hour.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Cistern.Mediatr.Notifications;
using Id.Cuverie.Info.Business.Maps;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.WebApiCore.Hosting;
using Microsoft.AspNetCore.Http;
using NLog;
using ZiggyCreatures.Caching.Fusion;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Cistern;

/// <summary>
/// AddTracking needs both queueService and mediator, which the constructor lets callers omit; the
/// other public methods use only dal.
/// </summary>
public class CisternTrackingWorker
{
    IDalCuverie dal;
    QueuedHostedService queueService;
    IMediator mediator;
    
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    public CisternTrackingWorker(IDalCuverie dal, QueuedHostedService queueService = null, IMediator mediator = null)
    {
        this.dal = dal;
        this.queueService = queueService;
        this.mediator = mediator;
    }
    
    /// <summary>
    /// Validation failures throw DataValidationException before anything is queued. The
    /// notification is published as soon as the work is queued, so listeners may run before the new
    /// row is stored.
    /// </summary>
    public async Task AddTracking (CisternTrackingSubmitInfo cisternTracking)
    {
        // si la citerne n'est pas active, on ignore cette requête
        if (!IsCisternActive(cisternTracking))
        {
            return;
        }
        
        await ValidateCisternTracking(cisternTracking);

        // Settings are read here on the request's own DAL, before the background work starts, and
        // are then handed to it.
        var settings = await GetTimeTravelSettings();
        // On n'attend pas la résolution du trajet pour effectuer les enregistrements
        var tenant = dal!.Tenant.Clone() as TenantInfo;
        await queueService.TaskQueue.QueueBackgroundWorkItemAsync (async context =>
        {
            // les traitements sont lancés en asynchrone et dans un autre thread,
            // il faut donc un nouvel objet DAL.
            using var subdal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
            // The wrapper is disposed when the lambda ends, so every database call must finish
            // inside DoAddTracking.
            await DoAddTracking(subdal, cisternTracking, settings);
        });
        await mediator!.Publish(new CisternLocationUpdatedNotification(cisternTracking));
    }

    private async Task DoAddTracking(IDalCuverie subdal, CisternTrackingSubmitInfo cisternTracking, TimeTravelSettings settings)
    {
        // The travel time is computed before the transaction opens, so the provider call does not
        // run while the transaction is held.
        var data = await this.CreateTrackingData(subdal, cisternTracking, settings);
        if (data == null)
        {
            return;
        }
        
        await subdal.Dal.OpenTransactionAsync();
        
        // on efface le tracking courant
        var findOptions = new FindOptions();
        // Deleting every row for the cistern code and then inserting one keeps at most a single
        // current tracking row per cistern, assuming no other writer touches that table.
        findOptions.AddCriterion(Criteria.Equals("CODCIT_CI", MappingTools.HandleString(cisternTracking.CodeCiterne)));
        var manager = ManagerFactory.GetManager<ICisternTrackingManager>();
        await manager.DeleteAllAsync(subdal.Dal, findOptions);
        
        // on créé le nouveau tracking
        await manager.CreateAsync(subdal.Dal, data);
        
        await subdal.Dal.CommitTransactionAsync();
    }
    
    private bool IsCisternActive(CisternTrackingSubmitInfo cisternTracking)
    {
        return true;
    }
    
    private async Task ValidateCisternTracking(CisternTrackingSubmitInfo cisternTracking)
    {
        // Validation runs on the request's DAL, not on a background wrapper, because it runs
        // synchronously before queuing.
        var validator = new CisternTrackingSubmitValidator(this.dal!.Dal);
        var validationResult = new ValidationResult();
        await validator.Validate(cisternTracking, validationResult);
        
        if (!validationResult.IsValid)
        {
            throw new DataValidationException(validationResult);
        }
    }

    private async Task<mcloca?> CreateTrackingData(IDalCuverie subdal, CisternTrackingSubmitInfo cisternTracking, TimeTravelSettings settings)
    {
        // POSITX/DESTPX hold latitudes and POSITY/DESTPY hold longitudes, as the mapping to
        // Coordinates below shows.
        var data = new mcloca
        {
            CODCIT_CI = cisternTracking.CodeCiterne,
            POSITX_MC = cisternTracking.PositionX,
            POSITY_MC = cisternTracking.PositionY,
            DHRLOC_MC = cisternTracking.DateHeure,
        };
        
        // With no destination site, the row keeps only the position and time, and no travel time
        // is computed.
        if (!String.IsNullOrEmpty(cisternTracking.SiteDestination))
        {
            // A site that is missing or has no third party leaves the destination fields unset.
            var siteDetails = await ManagerFactory.GetManager<ISiteManager>().GetSiteDetail(subdal.Dal!, cisternTracking.SiteDestination);
            if (siteDetails?.Tiers != null)
            {
                data.DESTPX_MC = siteDetails.Tiers.TIELAT_TI;
                data.DESTPY_MC = siteDetails.Tiers.TIELON_TI;
            }

            // si on a des position de destination, on calcule le temps
            if (data.DESTPX_MC != 0 || data.DESTPY_MC != 0)
            {
                // A destination at exactly 0,0 counts as unknown, so no travel time is requested
                // for it.
                await this.RetrieveTimeTravel(subdal, data, settings);
            }
        }

        // In the code shown this method always returns a row, even when the travel time could not
        // be filled in.
        return data;
    }
    
    private async Task RetrieveTimeTravel(IDalCuverie subdal, mcloca data, TimeTravelSettings settings)
    {
        // When the feature is disabled or the provider name is not supported, TPSTRJ_MC stays
        // unset, and the row is still stored.
        if (!settings.IsEnabled)
        {
            return;
        }
            
        var provider = CreateTimeTravelProvider(settings);
        if (provider == null)
        {
            return;
        }
            
        // on calcule le temps de traje
        try
        {
            // The travel starts at the recorded position time rather than the current time, so the
            // estimate matches when the cistern was at that point.
            var travel = new Travel
            {
                StartPoint = new Coordinates
                {
                    Latitude = data.POSITX_MC,
                    Longitude = data.POSITY_MC,
                },
                EndPoint =  new Coordinates
                {
                    Latitude = data.DESTPX_MC,
                    Longitude = data.DESTPY_MC,
                },
                StartTime = data.DHRLOC_MC
            };
            // If the provider throws, the error is only logged and the row is still saved without
            // a travel time.
            data.TPSTRJ_MC = await provider.GetTimeTravelInSeconds(travel);
        }
        catch (Exception ex)
        {
            // On ignore l'erreur de calcul, on stocke le trajet pour plus tard
            Logger.Error(ex, "Failed to compute travel");
        }
    }

    /// <summary>
    /// The method returns 0 when the feature is disabled, no provider matches, or the provider
    /// fails, so callers cannot tell those cases apart from a real zero-second trip. Callers must
    /// ensure Source and Destination are set, because they are dereferenced with the null-forgiving
    /// operator.
    /// </summary>
    private async Task<int> RetrieveRemainingTimeTravel(TimeTravelSettings settings, CisternTrackingTravelInfo travelInfo)
    {
        var remainingTime = 0;
        if (!settings.IsEnabled)
        {
            return remainingTime;
        }
            
        var provider = CreateTimeTravelProvider(settings);
        if (provider == null)
        {
            return remainingTime;
        }
            
        // on calcule le temps de traje
        try
        {
            var travel = new Travel
            {
                StartPoint = new Coordinates
                {
                    Latitude = travelInfo.Source!.PositionX,
                    Longitude = travelInfo.Source!.PositionY,
                },
                EndPoint =  new Coordinates
                {
                    Latitude = travelInfo.Destination!.PositionX,
                    Longitude = travelInfo.Destination!.PositionY,
                },
                StartTime = DateTime.Now,
            };
            remainingTime = await provider.GetTimeTravelInSeconds(travel);
        }
        catch (Exception ex)
        {
            // On ignore l'erreur de calcul
            Logger.Error(ex, "Failed to compute travel");
        }
        
        return remainingTime;
    }
    
    /// <summary>
    /// The provider name is compared exactly, including case; any other value means no travel time
    /// is computed.
    /// </summary>
    private ITimeTravelProvider? CreateTimeTravelProvider(TimeTravelSettings settings)
    {
        if (settings.ProviderName == "GGM")
        {
            return new GoogleMapsTimeTravelProvider(settings);
        }

        return null;
    }

    private async Task<TimeTravelSettings> GetTimeTravelSettings()
    {
        var handler = new TimeTravelSettingsHandler(this.dal);
        return await handler.GetSettings();
    }

    /// <summary>
    /// Unlike the tracking path, this method throws InvalidOperationException when the feature is
    /// off or no provider matches, instead of silently returning 0. Requests are processed one
    /// after another, and results come back in the same order as the requests.
    /// </summary>
    public async Task<IList<TravelResultInfo>> GetTravelInformations(IList<TravelRequestInfo> requests)
    {
        var settings = await this.GetTimeTravelSettings();
        if (!settings.IsEnabled)
        {
            throw new InvalidOperationException("Le calcul des temps de trajet n'est pas activé");
        }
        var provider = CreateTimeTravelProvider(settings);
        if (provider == null)
        {
            throw new InvalidOperationException("Aucun provider n'est paramétré (ou provider non pris en charge)");
        }

        var result = new List<TravelResultInfo>();
        foreach (var request in requests)
        {
            var travel = new Travel
            {
                StartPoint = await this.GetCoordinates(request.Source!),
                EndPoint = await this.GetCoordinates(request.Destination!),
                StartTime = DateTime.Now
            };
            var travelTime = await this.GetTimeTravel(provider, travel);
                
            result.Add(new TravelResultInfo
            {
                Source = request.Source,
                Destination = request.Destination,
                PositionX = travel.StartPoint.Latitude,
                PositionY = travel.StartPoint.Longitude,
                DestinationX = travel.EndPoint.Latitude,
                DestinationY = travel.EndPoint.Longitude,
                TempsTrajet = travelTime,
            });
        }

        return result;
    }
    
    private async Task<int> GetTimeTravel (ITimeTravelProvider provider, Travel travel)
    {
        var cache = Caches.GetCache(this.dal!.Tenant);
        var cacheKey = TravelKeyCache.MakeFromTravel(travel);
        var cacheStringKey = cacheKey.ToCacheString();
        // Entries are keyed per tenant cache on the four coordinates only, not on StartTime, so a
        // time computed within the last hour is reused whatever the departure time. A provider
        // exception propagates to GetTravelInformations, which does not catch it.
        return await cache.GetOrSetAsync (cacheStringKey,
            async _ => await provider.GetTimeTravelInSeconds(travel),
            options => options.SetDuration(TimeSpan.FromHours(1))
        );
    }
    
    /// <summary>
    /// Any type other than Site is looked up as a third party. Lookups use the request's DAL, not a
    /// separate wrapper.
    /// </summary>
    private async Task<Coordinates> GetCoordinates(TravelPointInfo point)
    {
        if (point.Type == TravelEntityType.Site)
        {
            var sitemanager = ManagerFactory.GetManager<ISiteManager>();
            var siteDetails = await sitemanager.GetSiteDetail(this.dal!.Dal, point.EntityCode);
            if (siteDetails?.Tiers != null)
            {
                return new Coordinates
                {
                    Latitude = siteDetails.Tiers.TIELAT_TI,
                    Longitude = siteDetails.Tiers.TIELON_TI
                };
            }
        }
        else
        {
            var thirdManager = ManagerFactory.GetManager<IThirdManager>();
            var thirdPk = new ThirdPk
            {
                Code = point.EntityCode
            };
            var tiers = await thirdManager.GetByCode(this.dal!.Dal, thirdPk).GetObjectAsync();
            if (tiers != null)
            {
                return new Coordinates
                {
                    Latitude = tiers.TIELAT_TI,
                    Longitude = tiers.TIELON_TI
                };
            }
        }

        return new Coordinates();
    }
    
    /// <summary>
    /// Builds the same row AddTracking would store, including the travel time to the destination
    /// site, but runs synchronously on a fresh tenant wrapper and never saves it.
    /// </summary>
    public async Task<mcloca?> GetRemainingTravelTime(CisternTrackingSubmitInfo cisternTracking)
    {
        var data = new mcloca();
        var settings = await GetTimeTravelSettings();
        var tenant = dal!.Tenant.Clone() as TenantInfo;
        using (var subdal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant))
        {
            data = await this.CreateTrackingData(subdal, cisternTracking, settings);
        }

        return data;
    }
    
    /// <summary>
    /// Returns 0 unless both endpoints resolve; see RetrieveRemainingTimeTravel for the other cases
    /// that also give 0.
    /// </summary>
    public async Task<Int32> GetRemainingTravelTimeBetweenLocation(CisternTrackingTravelModel locationModel)
    {
        var remainingTime = 0;
        var settings = await GetTimeTravelSettings();
        
        var tenant = dal!.Tenant.Clone() as TenantInfo;
        using (var subdal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant))
        {
            var data = await this.GetTrackingData(subdal, locationModel);
            if (data != null && data.Source != null && data.Destination != null)
            {
                remainingTime = await this.RetrieveRemainingTimeTravel(settings, data);
            }
        }

        return remainingTime;
    }

    /// <summary>
    /// A null model gives null. A missing endpoint leaves that side null, which makes the caller
    /// return 0.
    /// </summary>
    private async Task<CisternTrackingTravelInfo?> GetTrackingData(IDalCuverie subdal, CisternTrackingTravelModel? travelModel)
    {
        CisternTrackingTravelInfo? result = null;
        
        if (travelModel != null)
        {
            result = new CisternTrackingTravelInfo();
            
            if (travelModel.Source != null)
            {
                result.Source = await this.GetTravelPointPosition(subdal, travelModel.Source!);
            }
            
            if (travelModel.Destination != null)
            {
                result.Destination = await this.GetTravelPointPosition(subdal, travelModel.Destination!);
            }
        }
        
        return result;
    }

    private async Task<CisternTrackingTravelInfo.TravelPoint> GetTravelPointPosition(IDalCuverie subdal, CisternTrackingTravelModel.TravelPoint travelPoint)
    {
        var result = new CisternTrackingTravelInfo.TravelPoint
        {
            PositionX = travelPoint.PositionX,
            PositionY = travelPoint.PositionY,
        };

        // Only an entity code combined with exactly 0,0 triggers a lookup. For example, a Site
        // point at 0,0 with code S1 takes the site's coordinates, while a point at 0,12.3 keeps
        // its own values even if a code is given.
        if (!string.IsNullOrEmpty(travelPoint.EntityCode) && travelPoint is { PositionX: 0.0, PositionY: 0.0 })
        {
            tiers? tiers = null;
            
            // Types other than Site and Tiers leave tiers null, so the given coordinates are kept.
            switch (travelPoint.Type)
            {
                case CisternTrackingTravelModel.TravelEntityType.Site:
                    var sitemanager = ManagerFactory.GetManager<ISiteManager>();
                    var siteDetails = await sitemanager.GetSiteDetail(subdal.Dal!, travelPoint.EntityCode);
                    tiers = siteDetails?.Tiers;
                    break;
                case CisternTrackingTravelModel.TravelEntityType.Tiers:
                    var thirdManager = ManagerFactory.GetManager<IThirdManager>();
                    var thirdPk = new ThirdPk
                    {
                        Code = travelPoint.EntityCode
                    };
                    tiers = await thirdManager.GetByCode(subdal.Dal!, thirdPk).GetObjectAsync();
                    break;
            }
                
            if (tiers != null)
            {
                result.PositionX = tiers.TIELAT_TI;
                result.PositionY = tiers.TIELON_TI;
            }
        }
        
        return result;
    }
}

/// <summary>
/// Holds the two endpoints of a Travel. Only ToCacheString is used in the code shown, through
/// GetTimeTravel.
/// </summary>
internal class TravelKeyCache
{
    public double PosX { get; set; }
    public double PosY { get; set; }
    public double DestX { get; set; }
    public double DestY { get; set; }

    internal static TravelKeyCache MakeFromTravel(Travel travel) =>
        new TravelKeyCache
        {
            PosX = travel.StartPoint.Latitude,
            PosY = travel.StartPoint.Longitude,
            DestX = travel.EndPoint.Latitude,
            DestY = travel.EndPoint.Longitude
        };
    
    public override bool Equals(object? obj)
    {
        if (obj is TravelKeyCache other)
        {
            // Doubles are compared exactly, so coordinates that differ only in their last digits
            // count as different keys.
            return this.PosX == other.PosX && this.PosY == other.PosY &&
                   this.DestX == other.DestX && this.DestY == other.DestY;
        }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        // Start with a prime number as the initial hash value
        int hash = 17; 
        
        // Each step multiplies by 23 and adds the next field's hash. Overflow wraps around in the
        // default unchecked context.
        hash = hash * 23 + PosX.GetHashCode();
        hash = hash * 23 + PosY.GetHashCode();
        hash = hash * 23 + DestX.GetHashCode();
        hash = hash * 23 + DestY.GetHashCode();
        
        return hash;
    }

    public string ToCacheString()
    {
        // Doubles are formatted with the current culture. For example, start 45.5,4.8 and end
        // 45.7,4.9 give "45.5:4.8-45.7:4.9" where the decimal separator is a dot, but a comma
        // culture produces different keys.
        return $"{this.PosX}:{this.PosY}-{this.DestX}:{this.DestY}";
    }
}
