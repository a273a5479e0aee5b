using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Common;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Base
{
    public interface IQualityCriterionServices : IService
    {
        Task<Id.Cuverie.Model.Criterion.QualityCriterionInfo> Get(string code,[FromQuery(Name="details")] bool withDetails = true);
        Task<IList<Id.Cuverie.Model.Criterion.QualityCriterionInfo>> GetAll([FromQuery(Name="details")] bool withDetails = true);
        Task<Id.Cuverie.Model.Criterion.QualityCriterionInfo> Create(Id.Cuverie.Model.Criterion.QualityCriterionInfo critere);
        Task Update(string code,Id.Cuverie.Model.Criterion.QualityCriterionInfo critere);
        Task Delete(string code);
    }
}
