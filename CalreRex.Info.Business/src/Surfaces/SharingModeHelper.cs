using CalreRex.Info.Model.Surfaces;

namespace CalreRex.Info.Business.Surfaces;

public class SharingModeHelper {

    public SharingModeHelper() { }

    public decimal GetPartArea(decimal totalArea, SharingModeInfo sharingMode) {
        // With no sharing, the whole area goes to this party whatever its line type.
        if (sharingMode.Type == SharingType.None) {
            return totalArea;
        }
        // A Metayer line keeps the rounded share and every other line keeps the remainder, so the
        // two parts add up to totalArea. For example, 10 at 33.33 % gives 3.333 and 6.667.
        return sharingMode.LineType switch {
            SurfaceLineType.Metayer => sharingMode.Type switch {
                SharingType.Percent => decimal.Round(totalArea * (decimal)sharingMode.Computation.Percentage / 100, 4),
                SharingType.Rate => decimal.Round(totalArea * sharingMode.Computation.Dividend / sharingMode.Computation.Divider, 4),
                _ => throw new System.ArgumentException($"Unknown sharing type {sharingMode.Type}"),
            },
            _ => sharingMode.Type switch {
                SharingType.Percent => totalArea - decimal.Round(totalArea * (decimal)sharingMode.Computation.Percentage / 100, 4),
                SharingType.Rate => totalArea - decimal.Round(totalArea * sharingMode.Computation.Dividend / sharingMode.Computation.Divider, 4),
                _ => throw new System.ArgumentException($"Unknown sharing type {sharingMode.Type}"),
            },
        };
    }
}
