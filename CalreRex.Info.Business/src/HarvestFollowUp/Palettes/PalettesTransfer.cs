/*
 * Holds a transfer request: the year, the transfer model and the palettes already loaded for it.
 * The validator checks each transfer definition against those palettes. It adds one failure per
 * problem found and keeps going instead of stopping at the first one.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal class PalettesTransfer
    {
        public required string Year { get; init; }
        public required PalettesTransferModel Model { get; init; }
        public required IList<FullPaletteInfo> Palettes { get; init; }
    }

    internal class PalettesTransferValidator : AbstractAsyncValidator<PalettesTransfer>
    {
        protected override async Task DoValidation(PalettesTransfer obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            foreach (var def in obj.Model.Transfers)
            {
                // The first loaded palette whose identifier matches exactly is used. The palettes
                // must be loaded beforehand, because nothing is queried here.
                var palette = obj.Palettes.FirstOrDefault(p => p.Identifier.Equals(def.PaletteIdentifier));

                if (palette == null)
                {
                    result.AddFailure(new ValidationFailure($"La palette {def.PaletteIdentifier} n'existe pas")); ;
                }
                else
                {
                    // string.Equals accepts nulls, so a palette with no arrival centre fails
                    // unless OriginCenter is null too.
                    if (!string.Equals(palette.ArrivalCenter, obj.Model.OriginCenter))
                    {
                        result.AddFailure(new ValidationFailure($"La palette {palette.ExternalCode} n'est pas sur le centre {obj.Model.OriginCenter}")); ;
                    }
                    // A split builds the remainder from the current weighing, so only a complete
                    // transfer may go without one.
                    if (palette.Weighing?.Weighing == null && def.Kilos != palette.Weighing?.Usage?.NetWeight)
                    {
                        result.AddFailure(new ValidationFailure($"La palette {palette.ExternalCode} n'a pas d'information de pesée")); ;
                    }
                    // Example: NetWeight 500 with Kilos 600 fails, while Kilos 500 passes. When
                    // Usage is null, the weight limit is not checked.
                    if (palette.Weighing?.Usage == null)
                    {
                        result.AddFailure(new ValidationFailure($"La palette {palette.ExternalCode} n'est associée à aucune ligne de pesée")); ;
                    }
                    else
                    if (def.Kilos > palette.Weighing.Usage.NetWeight)
                    {
                        result.AddFailure(new ValidationFailure($"Impossible de transférer {def.Kilos} kg pour la palette {palette.ExternalCode} ({palette.Weighing.Usage.NetWeight} kg associés à des lignes de pesée"));
                    }

                }
            }
        }
    }
}
