using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// Each member is exchanged as its one-letter code, so codes must stay unique and unchanged.
/// </summary>
[JsonConverter( typeof( StringEnumConverter<MovementType> ) )]
public enum MovementType
{
    /// <summary>
    /// Movement of the type winery
    /// </summary>
    [EnumMember( Value = "M" )] WineryMovement,

    /// <summary>
    /// Movement of the type input must
    /// </summary>
    [EnumMember( Value = "C" )] MustEntry,

    /// <summary>
    /// Movement of the type input belon unloading
    /// </summary>
    [EnumMember( Value = "B" )] BelonUnloading,

    /// <summary>
    /// Movement of the type must outlet
    /// </summary>
    [EnumMember( Value = "S" )] MustOutlet,

    /// <summary>
    /// Movement of the type site to site transfer
    /// </summary>
    [EnumMember( Value = "T" )] SiteToSiteTransfer,

    /// <summary>
    /// Movement of the type wine entry
    /// </summary>
    [EnumMember( Value = "V" )] WineEntry,

    /// <summary>
    /// Movement of the type wine outlet
    /// </summary>
    [EnumMember( Value = "U" )] WineOutlet,

    /// <summary>
    /// Movement of the type grape entry
    /// </summary>
    [EnumMember( Value = "R" )] GrapeEntry,

    /// <summary>
    /// Movement of the type oenological product input output
    /// </summary>
    [EnumMember( Value = "N" )] OenologicalProductInputOutput, //NOUVEAU PRODUIT

    /// <summary>
    /// Movement of the type oenological product transfer
    /// </summary>
    [EnumMember( Value = "O" )] OenologicalProductTransfer, // TRANSFERT DE PRODUIT

    /// <summary>
    /// Movement of the type oenological product inventory gap
    /// </summary>
    [EnumMember( Value = "I" )] OenologicalProductInventoryGap, // ECART D'INVENTAIRE SUR PRODUIT

    /// <summary>
    /// Movement of the type wine tank inventory
    /// </summary>
    [EnumMember( Value = "J" )] WineTankInventory, // ECART D'INVENTAIRE SUR CUVE

    /// <summary>
    /// Movement of the type temporary movement
    /// </summary>
    [EnumMember( Value = "X" )] TemporaryMovement
}
