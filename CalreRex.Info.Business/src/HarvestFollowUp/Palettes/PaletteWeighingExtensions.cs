using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Tools;
using Id.Service.Cache;
using System;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    /// <summary>
    /// Extension methods utilitari per computar el gross weight de PaletteWeighing.
    /// </summary>
    internal static class PaletteWeighingExtensions
    {
        /// <summary>
        /// Gross weight is net weight plus the tare of crates and pallets, each rounded to whole
        /// units separately. The weighing is changed in place and also returned. Example: net 500,
        /// 12 crates of 1.8 gives 21.6, rounded to 22, so gross is 522.
        /// </summary>
        public async static Task<PaletteWeighingHeaderInfo> ComputeGrossWeight(this PaletteWeighingHeaderInfo weighing, IInfoCache<TareUnitKey, Data.Entities.Model.punites, TareUnitInfo> unitCache)
        {
            // Computa el gross weight sumant pesos dels contenidors (cubes/palettes)
            decimal grossWeight = weighing.NetWeight;

            // Computa el pes dels cubes si n'hi ha
            if (!string.IsNullOrEmpty(weighing.CrateType) && weighing.CratesCount > 0)
            {
                // A crate type missing from the cache adds no tare, with no error raised, so gross
                // can silently equal net.
                var crateUnit = await unitCache.Get(new TareUnitKey { Code = weighing.CrateType });
                if (crateUnit != null)
                {
                    // Arrodoneix el pes del mòdul a 0 decimals
                    var crateWeight = Math.Round(crateUnit.Weight * weighing.CratesCount, 0);
                    // Rounding happens per unit type, after multiplying by the count, so per-crate
                    // fractions add up before they are rounded.
                    grossWeight += (decimal)crateWeight;
                }
            }

            // Computa el pes de les palettes si n'hi ha
            if (!string.IsNullOrEmpty(weighing.PaletteType) && weighing.PalettesCount > 0)
            {
                // Pallets use the same unit cache as crates, so a pallet code and a crate code
                // share one key space.
                var paletteUnit = await unitCache.Get(new TareUnitKey { Code = weighing.PaletteType });
                if (paletteUnit != null)
                {
                    // Arrodoneix el pes del mòdul a 0 decimals
                    var paletteWeight = Math.Round(paletteUnit.Weight * weighing.PalettesCount, 0);
                    grossWeight += (decimal)paletteWeight;
                }
            }

            // Without a crate or pallet type and a positive count, gross weight is set equal to
            // net weight.
            weighing.GrossWeight = grossWeight;

            return weighing;
        }
    }
}
