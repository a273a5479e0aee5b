using System.Collections.Generic;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{

    /// <summary>
    /// Represents a small argument structure for Dock-Line status requests.
    /// </summary>
    public struct DockLineStatusOptions
    {
        /// <summary>
        /// Gets or sets the optional palette identifiers to filter by.
        /// </summary>
        public IList<string> Palettes { get; set; }

        /// <summary>
        /// Gets or sets the optional batch identifiers to filter by.
        /// </summary>
        public IList<string> Batches {  get; set; }

        /// <summary>
        /// Gets or sets the optional excluded palette identifiers.
        /// </summary>
        public IList<string> ExcludedPalettes {  get; set; }

        /// <summary>
        /// Gets or sets the year for the status query. This property is required.
        /// </summary>
        public required string Year { get; init; }

        /// <summary>
        /// Gets or sets the center identifier for the status query. This property is required.
        /// </summary>
        public required string Center { get; init; }
    }
}
