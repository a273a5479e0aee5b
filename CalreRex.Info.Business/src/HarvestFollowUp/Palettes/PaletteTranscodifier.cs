using CalreRex.Data.Entities;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Mapping;
using System;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    /// <summary>
    /// Transcodifica els camps de la palette per informar-los amb els valors de presentació.
    /// </summary>
    internal class PaletteTranscodifier
    {
        private Transcodifier transcodifier;

        public PaletteTranscodifier(IDalApports dal)
        {
            transcodifier = new Transcodifier(dal);
        }

        /// <summary>
        /// Each code is replaced by its display value in place, so calling this twice would look up
        /// values that are already display values. Empty or null codes are left as they are.
        /// </summary>
        public async Task TranscodePaletteData(PaletteInfo palette)
        {
            // Transcodifica la palette per informar-la amb els valors de presentació
            if (!string.IsNullOrEmpty(palette.VinitecaHarvester)) palette.VinitecaHarvester = await transcodifier.GetTarget(CodeType.GfaCode, palette.VinitecaHarvester);
            if (!string.IsNullOrEmpty(palette.GrapeVariety)) palette.GrapeVariety = await transcodifier.GetTarget(CodeType.GrapeVariety, palette.GrapeVariety);
            if (!string.IsNullOrEmpty(palette.Town)) palette.Town = await transcodifier.GetTarget(CodeType.Vineyard, palette.Town);
        }
    }
}
