using Id.Cuverie.Data.Entities.Model;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Business.Movement.Tasting
{
    /// <summary>
    /// Class OperationData, operation data treatment is the basis of "assemblage infos".
    /// </summary>
    internal class OperationData
    {

        /// <summary>
        /// Gets the origin tanks.
        /// </summary>
        public IList<ProductTank> OriginTanks { get; } = new List<ProductTank>();

        /// <summary>
        /// Gets the destination tanks.
        /// </summary>
        public IList<ProductTank> DestinationTanks { get; } = new List<ProductTank>();

        /// <summary>
        /// Gets the operation lines.
        /// </summary>
        public IList<mvtlig> OperationLines { get; internal set; }
    }

    /// <summary>
    /// Class CheckOperationData, information to check the operation on.
    /// </summary>
    internal class CheckOperationData
    {

        /// <summary>
        /// Gets the tanks and their volume and the lines.
        /// </summary>
        public OperationData Data { get; internal set; }

        /// <summary>
        /// Gets the transfered volume.
        /// </summary>
        public decimal TransferedVolume { get; internal set; }

        /// <summary>
        /// Gets GapVolume.
        /// </summary>
        public decimal GapVolume { get; internal set; }
    }
}
