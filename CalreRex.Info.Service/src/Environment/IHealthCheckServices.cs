using CalreRex.Info.Model.Environment;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Environment
{
    /// <summary>
    /// Vérification de l'état des services et des infos de la webservice.
    /// </summary>
    public interface IHealthCheckServices : IService
    {
        /// <summary>
        /// Vérifie l'état de la webservice et des services qui lui sont lié
        /// </summary>
        /// <returns></returns>
        Task<HealthReport> GetHealth();
    }
}
