using System.ComponentModel;

namespace Id.Cuverie.Model.Movement
{
    /// <summary>
    /// Corresponds to the selection popup displayed after recorded a transfer operation.
    /// </summary>
    public enum OperationSelectionKind
    {
        /// <summary>
        /// Sélection de toutes les cuves malgré P/X ds code couleur
        /// </summary>
        [Description("T")]  AllTanks,

        /// <summary>
        /// Sélection des cuves d'origine
        /// </summary>
        [Description( "O" )] Origin,

        /// <summary>
        /// Sélection des cuves de destination
        /// </summary>
        [Description("D")] Destination

    }
}
