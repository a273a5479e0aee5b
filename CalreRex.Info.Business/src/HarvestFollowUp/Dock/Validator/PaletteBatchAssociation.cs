namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Validator
{
    using CalreRex.Info.Model.HarvestFollowUp;
    using System.Collections.Generic;

    /// <summary>
    /// Association entre une palette et les quantités par lots qu'elle contient.
    /// </summary>
    internal class PaletteBatchAssociation
    {
        /// <summary>
        /// Palette
        /// </summary>
        public required PaletteInfo Palette { get; init; }

        /// <summary>
        /// Associations (lot / quantité).
        /// </summary>
        public required IDictionary<GrapeBatchIdentifier, decimal> Associations { get; init; }
    }
}
