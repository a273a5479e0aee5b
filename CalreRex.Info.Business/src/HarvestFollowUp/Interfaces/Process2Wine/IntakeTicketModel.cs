/*
 * Carries an intake ticket in both directions: System.Text.Json names map each property to the
 * API's camelCase fields. The same shape is sent on POST and PUT and read back from GET and from
 * create or update responses, so a fetched ticket can be edited in place and sent again. Nullable
 * properties let absent fields stay unset; the handler fills only a subset and keeps the rest as
 * received.
 */
using System.Text.Json.Serialization;
using CalreRex.Info.Business.External.Process2Wine.Model;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;

public class IntakeTicketModel
{
    /// <summary>
    /// Null on a new ticket; the handler reads it from the response after a successful create or
    /// update and stores it as the remote id.
    /// </summary>
    [JsonPropertyName("id")]
    public uint? Identifier { get; set; }

    /// <summary>
    /// On creation this is built from the palette's external code and creation time.
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    [JsonPropertyName("cropYearCode")]
    public int? CropYearCode{ get; set; }

    [JsonPropertyName("cropYearTitle")]
    public string? CropYearTitle{ get; set; }

    /// <summary>
    /// Filled with the palette's net weight in whole kilograms, paired with Unit "kg".
    /// </summary>
    [JsonPropertyName("quantity")]
    public decimal Quantity{ get; set; }

    [JsonPropertyName("unit")]
    public string? Unit{ get; set; }

    [JsonPropertyName("unitTitle")]
    public string? UnitTitle{ get; set; }

    /// <summary>
    /// Filled with the weighing's crate count, paired with PackageType "bins".
    /// </summary>
    [JsonPropertyName("packageCount")]
    public decimal PackageCount{ get; set; }

    [JsonPropertyName("packageType")]
    public string? PackageType{ get; set; }

    [JsonPropertyName("location")]
    public string? Location{ get; set; }

    [JsonPropertyName("intakeDate")]
    public DateTime IntakeDate{ get; set; }

    [JsonPropertyName("team")]
    public string? Team { get; set; }

    [JsonPropertyName("estateCode")]
    public string? EstateCode{ get; set; }

    [JsonPropertyName("estateTitle")]
    public string? EstateTitle{ get; set; }

    /// <summary>
    /// Nested objects are created by the handler only when missing, keeping other properties
    /// received from the API.
    /// </summary>
    [JsonPropertyName("field")]
    public Field? Field{ get; set; }

    [JsonPropertyName("town")]
    public Town? Town { get; set; }

    [JsonPropertyName("farmer")]
    public Person? Farmer{ get; set; }

    /// <summary>
    /// Holds the translated grape variety code.
    /// </summary>
    [JsonPropertyName("varietal")]
    public Varietal? Varietal{ get; set; }

    [JsonPropertyName("appellation")]
    public Appellation? Appellation { get; set; }

    [JsonPropertyName("creatorUserId")]
    public int? CreatorUserId { get; set; }

    [JsonPropertyName("comment")]
    public string? Comment { get; set; }

    [JsonPropertyName("supplier")]
    public Person? Supplier { get; set; }

    /// <summary>
    /// The handler always sets Manual.
    /// </summary>
    [JsonPropertyName("intakeType")]
    public IntakeType? IntakeType { get; set; }

    [JsonPropertyName("truckId")]
    public string? TruckId { get; set; }

    [JsonPropertyName("driver")]
    public string? Driver { get; set; }

    [JsonPropertyName("tareVehicle")]
    public decimal? TareVehicle { get; set; }
    [JsonPropertyName("grossQuantity")]
    public decimal? GrossQuantity { get; set; }

    [JsonPropertyName("wineryArrivalDate")]
    public DateTime? WineryArrivalDate{ get; set; }

    [JsonPropertyName("wineryDepartingDate")]
    public DateTime? WineryDepartingDate{ get; set; }

    [JsonPropertyName("weightmaster")]
    public string? Weightmaster{ get; set; }

    [JsonPropertyName("commodity")]
    public string? Commodity { get; set; }

    [JsonPropertyName("tarePackage")]
    public decimal? TarePackage { get; set; }

    [JsonPropertyName("grossWeightPackage")]
    public decimal? GrossWeightPackage{ get; set; }

    [JsonPropertyName("grossWeightLoad")]
    public decimal? GrossWeightLoad { get; set; }

    [JsonPropertyName("vintage")]
    public Vintage? Vintage { get; set; }

    [JsonPropertyName("identification")]
    public string? Identification { get; set; }

    [JsonPropertyName("leadNumber")]
    public string? LeadNumber{ get; set; }

    [JsonPropertyName("blockDepartingDate")]
    public DateTime? BlockDepartingDate{ get; set; }

    [JsonPropertyName("customer")]
    public Person? Customer{ get; set; }

    [JsonPropertyName("lastIntake")]
    public bool? LastIntake { get; set; }
}
