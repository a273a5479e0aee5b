/*
 * Declares wine tank reads: list, filter, one tank with optional options, its informations at an
 * optional date, its wine-making stage, and conversions between volume and height.
 */
using Id.Cuverie.Model.WineTank;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.WineTank
{
    public interface IWineTankServices : IService
    {
        Task<IList<WineTankInfo>> GetAll();
        Task<IList<WineTankInfo>> GetAllWithFilter(WineTankFilterModel wineTankFilterModel);
        Task<WineTankInfo> Get(string id, [FromQuery] bool options = false);
        Task<WineTankInformations> GetInformations(string id, [FromQuery] DateTime? date = null);
        /// <summary>
        /// produit and dateMax are optional query values, null when absent.
        /// </summary>
        Task<WineTankWineMakingStage> GetWineMakingStage(string id, [FromQuery] string? produit = null, [FromQuery] DateOnly? dateMax = null);
        /// <summary>
        /// Volume is a double and height an int, the reverse for HeightToVolume; both results are
        /// nullable, so a conversion may give no value.
        /// </summary>
        Task<int?> VolumeToHeight(string id, double volume);
        Task<double?> HeightToVolume(string id, int height);
    }
}
