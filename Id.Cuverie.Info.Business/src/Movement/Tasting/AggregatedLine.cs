using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Business.Movement.Tasting
{
    /// <summary>
    /// Class AggregatedLine, representation of aggregated origin and destination data with incremented volume.
    /// </summary>
    internal class AggregatedLine
    {

        /// <summary>
        /// Gets the origin tank code.
        /// </summary>
        public string OriginCode { get; internal set; }

        /// <summary>
        /// Gets the origin tank product code.
        /// </summary>
        public string OriginProduct { get; internal set; }

        /// <summary>
        /// Gets the destination tank code.
        /// </summary>
        public string DestinationCode { get; internal set; }

        /// <summary>
        /// Gets the destination tank product code.
        /// </summary>
        public string DestinationProduct { get; internal set; }

        /// <summary>
        /// Gets the transferred volume.
        /// </summary>
        public decimal TransferedVolume { get; internal set; }

        /// <summary>
        /// Gets the original volume.
        /// </summary>
        public decimal OriginalVolume { get; internal set; }
    }

    /// <summary>
    /// Class ProductTank, representation of product informations and tank data.
    /// </summary>
    internal class ProductTank
    {

        /// <summary>
        /// Gets the code of tanks.
        /// </summary>
        public required string Tank { get; init; }

        /// <summary>
        /// Gets the code of product.
        /// </summary>
        public required string Product { get; init; }

        /// <summary>
        /// Gets the volume remaining to pump.
        /// </summary>
        public decimal RemainsToPump { get; set; }

        /// <summary>
        /// Gets the volume taken.
        /// </summary>
        public decimal VolumeTaken { get; set; }

        /// <summary>
        /// Gets the volume of tank.
        /// </summary>
        public decimal TankVolume { get; set; }
    }
}
