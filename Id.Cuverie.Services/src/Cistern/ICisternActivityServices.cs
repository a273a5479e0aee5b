using System.Collections.Generic;
using Id.Cuverie.Model.Cistern;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Cistern
{
    public interface ICisternActivityServices : IService
    {
        Task<IList<CisternActivityInfo>> GetAll(string codePlan, string codeTiers = null);
        Task<IList<CisternActivityInfo>> GetAllCisternActivityWithFilter(CisternActivityFilterModel filter);
        Task<bool> PostCisternActivity(CisternActivityPostModel cisternActivityPostModel);
        Task<bool> UpdateCisternActivity(CisternActivityUpdateModel cisternActivityUpdateModel);
        Task<bool> UpdateCisternActivityWithPassword(CisternActivityUpdateModel cisternActivityUpdateModel);
        Task<bool> DeleteCisternActivity(CisternActivityDeleteModel key);
        Task<bool> PostCisternDay(CisternDayPostModel cisternDayPostModel);
        Task<bool> UpdateCisternDay(CisternActivityModel cisternActivityModel);
        Task<bool> UpdateCisternDayWithPassword(CisternActivityModel cisternActivityModel);
        Task<bool> DeleteCisternDay(CisternActivityDeleteModel key);
        Task PostCisternTracking(CisternTrackingPostModel cisternTrackingPostModel);
        Task<IList<CisternTrackingInfo>> GetAllCisternTracking(CisternTrackingFilterInfo filter);
        Task<IList<TravelResultInfo>> GetTravelInformations(TravelRequestModel requests);
        Task LinkDevice(LinkDeviceModel model);
        Task UnlinkDevice(UnlinkDeviceModel model);
        Task PostDeviceTracking([FromBody] DeviceTrackingPostModel model);
    }
}
