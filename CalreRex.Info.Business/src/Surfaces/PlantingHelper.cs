using System;

namespace CalreRex.Info.Business.Surfaces;

internal class PlantingHelper {
    private int year;

    public PlantingHelper(int year) {
        this.year = year;
    }

    public int GetLeavesCount(DateTime plantingDate, string harvestProduct) {
        DateTime reference = GetReferenceDate(harvestProduct);
        TimeSpan span = reference.Subtract(plantingDate);
        // The span is added to year 1, so whole years from the planting to the reference date are
        // counted. Planted 2022-03-01 against 2025-08-31 gives 3 and planted on the reference date
        // gives 0, as does a planting after the reference date.
        return span < TimeSpan.Zero ? 0 : new DateTime(1, 1, 1).Add(span).Year - 1;
    }

    private DateTime GetReferenceDate(string harvestProduct) {
        // Every product gets the same reference date, 31 August of the constructor year.
        return new DateTime(year, 8, 31);
    }

    public int GetProductionLeavesCount(string harvestProduct) {
        return 3;
    }
}
