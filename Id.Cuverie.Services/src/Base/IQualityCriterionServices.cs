using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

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
