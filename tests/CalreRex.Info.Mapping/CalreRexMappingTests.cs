/*
 * Checks info-to-row mappers directly, with no database. Transform with one argument builds a new
 * row. Transform with an UpdateMappingContext writes into the row it wraps, which the tests then
 * inspect.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Mapping.Deliveries;
using CalreRex.Info.Mapping.HarvestFollowUp;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Deliveries;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Xunit;

namespace Id.Tests.CalreRexMapping;

/// <summary>Writers of info objects into their rows, on create and on update.</summary>
public class CalreRexMappingTests
{
    [Fact]
    public void PaletteActionKeepsItsQualityNoteOnCreateAndUpdate()
    {
        var mapper = new PaletteActionInfoToData();

        var row = mapper.Transform(new PaletteActionInfo { ActionType = "PRE", QualityNote = "N1" });
        Assert.Equal("N1", row.CODNOT_NQ);

        // The same row object is wrapped, so the assertion reads the row the update changed.
        mapper.Transform(new PaletteActionInfo { ActionType = "PRE", QualityNote = "N2" }, new UpdateMappingContext<pmcuact>(row));
        Assert.Equal("N2", row.CODNOT_NQ);
    }

    [Fact]
    public void ImportedDeliveryKeepsTheSharingModeAndThirdOfItsHarvestSurface()
    {
        var row = new ImportedDeliveryInfoToData().Transform(new ImportedDeliveryInfo { HarvestSurfaceSharingMode = "M1", HarvestSurfaceSharingThird = "T1" });

        Assert.Equal(("M1", "T1"), (row.SCMEXP_PP, row.SCTPTG_PP));
    }

    [Fact]
    public void QualityCriterionUpdatedWithoutHarvestingProfileStoresEmptyText()
    {
        // The row starts with profile P1, so the assertion can tell that the update overwrote it.
        var row = new pcritqu { PRFMCU_CQ = "P1" };

        // Info without a harvesting profile must write an empty string, not keep P1 and not store
        // null.
        new QualityCriterionInfoToData().Transform(new QualityCriterionInfo { Code = "Q1", Label = "Q" }, new UpdateMappingContext<pcritqu>(row));

        Assert.Equal("", row.PRFMCU_CQ);
    }
}
