using System;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Environment;
using Id.Cuverie.Services.Auth;
using Id.Common.Factory;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Query;

namespace Id.Cuverie.Services.Environment
{
    public interface IHealthCheckServices : IService
    {
        Task<HealthReport> GetHealth();
    }
}
