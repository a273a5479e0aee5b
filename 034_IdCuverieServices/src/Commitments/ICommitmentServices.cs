using Id.Cuverie.Info.Business.Planning;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Data.Entities;
using BriroDor.Base;
using Id.Cuverie.Info.Business.Security;
using Id.Security.Base;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Service.Base;
using Id.Cuverie.Model.Common;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Model;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Commitments
{
    public interface ICommitmentServices : IService
    {
        Task ComputeTotal(string center = null);
    }
}
