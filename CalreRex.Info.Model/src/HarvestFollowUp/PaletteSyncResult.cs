/*
 * Builds the outcome of a synchronization for one palette: the palette it concerns and a list of
 * message and severity details. Every public Create overload ends in one of two builders: one
 * turns a single message into one Error detail, the other copies the failures of a
 * ValidationResult. A PaletteSync or a plain string is first turned into a PaletteIdentifier.
 */
using Id.Common.Validation;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteSyncResult {

    [JsonPropertyName("identifiant")]
    public PaletteIdentifier Identifier { get; set; }

    [JsonPropertyName("sucess")]
    public Boolean Success { get; }

    [JsonPropertyName("details")]
    public IList<PaletteSyncResultDetail> Details { get; set; }

    public static PaletteSyncResult Create(PaletteSync pal, String message) {
        return Create(CreateIdentifierFromPalette(pal), message);
    }

    /// <summary>
    /// Uses the palette's own identifier when it is set; only when that is null or empty does it
    /// use the header's external code. In that case Palette must be non-null, or a
    /// NullReferenceException is thrown.
    /// </summary>
    private static PaletteIdentifier CreateIdentifierFromPalette(PaletteSync pal) {
        PaletteIdentifier identifier = new PaletteIdentifier();
        if (!String.IsNullOrEmpty(pal.PaletteIdentifier)) {
            identifier.Identifier = pal.PaletteIdentifier;
        } else {
            identifier.ExternalCode = pal.Palette!.ExternalCode;
        }
        return identifier;
    }

    public static PaletteSyncResult Create(PaletteIdentifier identifiant, String message) {
        PaletteSyncResult result = new PaletteSyncResult();
        result.Identifier = identifiant;
        result.Details = new List<PaletteSyncResultDetail>();
        result.Details.Add(new PaletteSyncResultDetail(message, FailureLevel.Error));
        return result;
    }

    public static PaletteSyncResult Create(PaletteSync pal, ValidationResult vRes) {
        return Create(CreateIdentifierFromPalette(pal), vRes);
    }

    /// <summary>
    /// Each failure becomes one detail with its message and priority, so two failures give two
    /// details. A null result leaves Details as an empty list.
    /// </summary>
    public static PaletteSyncResult Create(PaletteIdentifier identifiant, ValidationResult? vRes) {
        PaletteSyncResult result = new PaletteSyncResult { Identifier = identifiant, Details = new List<PaletteSyncResultDetail>() };
        if (vRes != null) {
            foreach (ValidationFailure failure in vRes.Failures) {
                result.Details.Add(new PaletteSyncResultDetail(failure.Message, failure.Priority));
            }
        }
        return result;
    }

    /// <summary>
    /// Sets only Identifier; ExternalCode stays null.
    /// </summary>
    public static PaletteSyncResult Create(String ident, String message) {
        return Create(new PaletteIdentifier { Identifier = ident }, message);
    }
    public static PaletteSyncResult Create(String ident, ValidationResult vRes) {
        return Create(new PaletteIdentifier { Identifier = ident }, vRes);
    }

}

public class PaletteSyncResultDetail {

    public PaletteSyncResultDetail(String message, FailureLevel level) {
        this.Message = message;
        this.Level = level;
    }

    [JsonPropertyName("message")]
    public String? Message { get; set; }

    [JsonPropertyName("level")]
    public FailureLevel Level { get; set; }
}
