using System;
using System.Collections.Generic;
using Id.Cuverie.Info.Business;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Common.Mapping;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Exceptions.Service;
using Id.Service.WebApiCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using MediatR;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using System.Linq;
using NLog;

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
