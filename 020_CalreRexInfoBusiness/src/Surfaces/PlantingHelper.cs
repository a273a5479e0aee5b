using System;

namespace CalreRex.Info.Business.Surfaces;

internal class PlantingHelper {
    private int year;

    public PlantingHelper(int year) {
        this.year = year;
    }

    public int GetLeavesCount(DateTime plantingDate, string harvestProduct) {
        DateTime reference = GetReferenceDate(harvestProduct);
        TimeSpan span = plantingDate.Subtract(reference);
        // The span is added to year 1, so whole years since the reference date are counted.
        // Planted 2025-03-01 against 2022-08-31 gives 2 and planted on the reference date gives 0.
        // A planting before the reference date makes Add throw.
        return new DateTime(1, 1, 1).Add(span).Year - 1;
    }

    private DateTime GetReferenceDate(string harvestProduct) {
        // Every product gets the same reference date, 31 August of the constructor year.
        return new DateTime(year, 8, 31);
    }

    public int GetProductionLeavesCount(string harvestProduct) {
        return 3;
    }
}
