using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Parameter;
using BriroDor.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Id.Common.Mapping;

namespace Id.Cuverie.Services.Parameter
{
    public interface IParameterServices : IService
    {
        Task<IList<GeneralParameterInfo>> GetAllGeneral();
        Task<GeneralParameterInfo?> GetGeneral(string id, string index = "01");
        Task<IList<GeneralParameterInfo>> FindGeneral(GeneralParameterFilterModel? model);
        Task SetGeneral(GeneralParameterModel param);
        Task<IList<UserParameterInfo>> GetAllUser();
        Task<UserParameterInfo?> GetUser(string section, string motCle, int index = 0);
        Task<IList<UserParameterInfo>> FindUser(UserParameterFilterModel? model);
        Task SetUser(UserParameterModel param);
    }
}
