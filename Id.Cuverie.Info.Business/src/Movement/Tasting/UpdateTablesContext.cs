using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Common;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Business.Movement.Tasting
{
    /// <summary>
    /// Class UpdateTablesContext
    /// </summary>
    internal class UpdateTablesContext
    {

        /// <summary>
        /// The blending maximum percent.
        /// </summary>
        public decimal BlendingMaximumPercent { get; set; }

        /// <summary>
        /// The tasting percent.
        /// </summary>
        public decimal TastingPercentTankCapacity { get; set; }

        /// <summary>
        /// The year.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// All the movement's operations.
        /// </summary>
        public IList<mvtope> Operations { get; set; }

        /// <summary>
        /// All the movement's lines.
        /// </summary>
        public IList<mvtlig> Lines { get; set; }

        /// <summary>
        /// The parent movement.
        /// </summary>
        public AbstractMovementInfo Movement { get; set; }

        /// <summary>
        /// The pumped products and tanks.
        /// </summary>
        public ISet<(string ProductCode, string TankCode)> Pumped { get; set; }
    }
}
