/*
 * Result of looking a notation up in a quality grid, built through its two factory methods.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class GridEvaluationInfo {

    [JsonPropertyName("trouve")]
    public Boolean Found { get; set; }

    [JsonPropertyName("note")]
    public String NotationCode { get; set; }

    [JsonPropertyName("libelleNote")]
    public String NotationLabel { get; set; }

    /// <summary>
    /// Sets Found and copies the code and label; the null-forgiving operators let a null Code or
    /// Label pass through unchecked.
    /// </summary>
    public static GridEvaluationInfo Success(QualityNotationInfo notation) {
        return new GridEvaluationInfo { Found = true, NotationCode = notation.Code!, NotationLabel = notation.Label! };
    }

    /// <summary>
    /// Only Found is set; NotationCode and NotationLabel stay null.
    /// </summary>
    public static GridEvaluationInfo Fail() {
        return new GridEvaluationInfo { Found = false };
    }

}
