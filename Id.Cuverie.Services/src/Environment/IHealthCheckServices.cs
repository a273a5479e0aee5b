using System.Threading.Tasks;
using Id.Cuverie.Model.Environment;
using Id.Service.Base;

namespace Id.Cuverie.Services.Environment
{
    public interface IHealthCheckServices : IService
    {
        /// <summary>
        /// Single read with no input, returning a HealthReport.
        /// </summary>
        Task<HealthReport> GetHealth();
    }
}
