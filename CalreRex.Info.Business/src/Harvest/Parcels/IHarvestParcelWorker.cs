using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Harvest.Parcels;

namespace CalreRex.Info.Business.Harvest.Parcels
{
    public interface IHarvestParcelWorker
    {
        /// <summary>Gets parcel info from database using a filter</summary>
        Task<IList<HarvestParcelInfo>> GetParcels(FindParcelsModel criteria, bool withGeometry);

        /// <summary>Gets parcel info from its href identifier</summary>
        Task<HarvestParcelInfo> GetParcel(string id, bool withGeometry);

        /// <summary>
        /// Unlike GetParcels, this takes no withGeometry flag and returns ParcelGeometryInfo items
        /// for the same criteria type.
        /// </summary>
        Task<IList<ParcelGeometryInfo>> GetParcelGeometries(FindParcelsModel criteria);
    }
}
