/*
 * Merges a palette header into an existing PaletteInfo. Each header field that carries a value
 * overwrites the matching target field, and every other target field keeps its value.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
	/// <summary>
	/// The target object is not created here; it comes from the mapping context, so this mapper
	/// updates an existing palette rather than building a new one.
	/// </summary>
	internal class PaletteMergingMapper : AbstractGenericMapper<PaletteHeaderInfo, PaletteInfo>
    {
        protected override PaletteInfo DoTransformation(PaletteHeaderInfo source, IMappingContext context)
        {
            // The context must be an UpdateMappingContext<PaletteInfo>. With any other context,
            // the as cast yields null and reading Data throws NullReferenceException.
            PaletteInfo lPalette= (context as UpdateMappingContext<PaletteInfo>).Data;

            // Null stands for "not supplied", so a merge can never clear a target field back to
            // null.
            if (source.VinitecaSurfaceIdentifier != null)
            {
                lPalette.VinitecaSurfaceIdentifier = source.VinitecaSurfaceIdentifier;
            }
            if (source.VinitecaHarvester != null)
            {
                lPalette.VinitecaHarvester = source.VinitecaHarvester;
            }
            if (source.ParcelCode != null)
            {
                lPalette.ParcelCode = source.ParcelCode;
            }
            if (source.Harvester != null)
            {
                lPalette.Harvester = source.Harvester;
            }
            if (source.SurfaceIdentifier != null)
            {
                lPalette.SurfaceIdentifier = source.SurfaceIdentifier;
            }
            if (source.GrapeVariety != null)
            {
                lPalette.GrapeVariety = source.GrapeVariety;
            }
            if (source.Town != null)
            {
                lPalette.Town = source.Town;
            }
            if (source.HarvestTeam != null)
            {
                lPalette.HarvestTeam = source.HarvestTeam;
            }
            if (source.Product != null)
            {
                lPalette.Product = source.Product;
            }
            // A CratesCount of 0 counts as absent, so a header cannot reset the count to 0. For
            // example, a header with 0 crates leaves a target count of 12 unchanged.
            if (source.CratesCount != 0)
            {
                lPalette.CratesCount = source.CratesCount;
            }
            if (source.CustomData1 != null)
            {
                lPalette.CustomData1 = source.CustomData1;
            }
            if (source.CustomData2 != null)
            {
                lPalette.CustomData2 = source.CustomData2;
            }
            if (source.CustomData3 != null)
            {
                lPalette.CustomData3 = source.CustomData3;
            }
            if (source.CustomData4 != null)
            {
                lPalette.CustomData4 = source.CustomData4;
            }
            if (source.CustomData5 != null)
            {
                lPalette.CustomData5 = source.CustomData5;
            }

            if (source.QualityNote != null)
            {
                lPalette.QualityNote = source.QualityNote;
            }
            if (source.HarvestDate != null)
            {
                lPalette.HarvestDate = source.HarvestDate;
            }

            // Returns the same object held by the context, now changed in place.
            return lPalette;
        }
    }
}
