using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model;
using Id.Cuverie.Model.WineTank;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Text;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.WineTank
{
    /// <summary>
    /// Converts an abacus volume/height measurement into its counterpart.
    /// Both directions share the same algorithm: find the two abacus entries that
    /// bracket the given measurement and linearly interpolate between them.
    /// </summary>
    public class AbacusHeightHelper
    {
        private IDalCuverie dal;

        public AbacusHeightHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Computes the <b>height</b> (in centimeters) corresponding to the given
        /// <b>volume</b> (in hl/dal) using the abacus data of a tank.
        /// </summary>
        /// <param name="abacus"> The abacus entries of the tank, ordered or not. </param>
        /// <param name="volume"> Current volume of the tank in hl/dal. </param>
        /// <returns>
        /// The interpolated height in centimeters (rounded, never negative),
        /// or <c>null</c> if the abacus has to be ignored (empty volume
        /// or invalid interpolation).
        /// When the volume is above all known entries, the height of the last one is returned.
        /// </returns>
        public async Task<int?> VolumeToHeight(IList<AbacusInfo> abacus, double volume)
        {
            // Feature is disabled entirely unless the global parameter is set (value must be true to be active)
            if (!await ParametersHandler.GetInstance(dal.Tenant).GetTankAbacusHandling())
            {
                return null;
            }

            // Abacus volumes are a hundred times the input unit, so the input is scaled before
            // comparing; 12.345 becomes 1234.5.
            double volumeLiters = Math.Round(volume * 100d, 2);
            if (volume <= 0)
            {
                // Nothing to compute, the abacus has to be ignored
                return null;
            }

            (double Height, double Volume) closestDown = (0, 0);
            (double Height, double Volume) closestUp = (0, 0);
            bool lastAbacus = true;

            // Rows without a positive volume are skipped. Ascending order lets the loop keep
            // overwriting closestDown and stop at the first entry above. If no entry is above,
            // lastAbacus stays true, and an empty or all-zero list returns 0, not null.
            foreach (var a in abacus.Where(a => a.Volume > 0).OrderBy(a => a.Volume))
            {
                if (volumeLiters >= a.Volume)
                {
                    closestDown.Height = a.Hauteur;
                    closestDown.Volume = a.Volume;
                }
                else
                {
                    lastAbacus = false;
                    closestUp.Height = a.Hauteur;
                    closestUp.Volume = a.Volume;
                    break;
                }
            }

            return InternalVolumeToHeight(volumeLiters, closestDown, closestUp, lastAbacus);
        }

        /// <summary>
        /// Computes the <b>height</b> (in centimeters) corresponding to the given
        /// <b>volume</b> (in hl/dal) for a tank, querying only the two relevant abacus
        /// entries from the database instead of loading the full abacus array.
        /// </summary>
        /// <param name="tank"> The tank code (CODCUV_CU). </param>
        /// <param name="volume"> Current volume of the tank in hl/dal. </param>
        /// <returns>
        /// The interpolated height in centimeters (rounded, never negative),
        /// or <c>null</c> if the abacus has to be ignored (empty volume
        /// or invalid interpolation).
        /// When the volume is above all known entries, the height of the last one is returned.
        /// </returns>
        public async Task<int?> VolumeToHeight(string tank, double volume)
        {
            // Feature is disabled entirely unless the global parameter is set (value must be true to be active)
            if (!await ParametersHandler.GetInstance(dal.Tenant).GetTankAbacusHandling())
            {
                return null;
            }

            double volumeLiters = Math.Round(volume * 100d, 2);
            if (volume <= 0)
            {
                // Nothing to compute, the abacus has to be ignored
                return null;
            }

            (double Height, double Volume) closestDown = (0, 0);
            (double Height, double Volume) closestUp = (0, 0);
            bool lastAbacus = true;

            var manager = ManagerFactory.GetManager<IAbacusManager>();

            // Same bracket as the list overload: the highest row at or below and the lowest row
            // strictly above, so the two never coincide. Rows with zero volume are not filtered
            // out here.
            var closestDownRaw = await manager.GetQuery(dal.Dal)
                .Where(a => a.CODCUV_CU.Equals(tank) && a.VOLUME_CQ <= volumeLiters)
                .OrderByDesc(a => a.VOLUME_CQ)
                .FirstOrDefaultAsync();

            if (closestDownRaw is not null)
            {
                closestDown.Height = ParseHeight(closestDownRaw.HAUTEU_CQ);
                closestDown.Volume = closestDownRaw.VOLUME_CQ;
            }

            var closestUpRaw = await manager.GetQuery(dal.Dal)
                .Where(a => a.CODCUV_CU.Equals(tank) && a.VOLUME_CQ > volumeLiters)
                .OrderBy(a => a.VOLUME_CQ)
                .FirstOrDefaultAsync();

            if (closestUpRaw is not null)
            {
                closestUp.Height = ParseHeight(closestUpRaw.HAUTEU_CQ);
                closestUp.Volume = closestUpRaw.VOLUME_CQ;
                // Only a row above the volume allows interpolation; without one, the top row's
                // height is returned.
                lastAbacus = false;
            }

            return InternalVolumeToHeight(volumeLiters, closestDown, closestUp, lastAbacus);
        }

        // Shared volume -> height algorithm used by both the in-memory array overload
        // and the database-backed tank overload.
        private static int? InternalVolumeToHeight(double volumeLiters, (double Height, double Volume) closestDown, (double Height, double Volume) closestUp, bool lastAbacus)
        {
            if (lastAbacus)
            {
                // At or above the top entry the height is that entry's height. The cast truncates,
                // and a negative height becomes 0.
                return (int)(closestDown.Height > 0 ? closestDown.Height : 0);
            }

            if (closestUp.Volume == volumeLiters)
            {
                return (int)closestUp.Height;
            }

            // Both bracketing entries need a positive volume and height. A volume below the lowest
            // entry leaves closestDown at (0, 0) and yields null rather than a height.
            if (closestUp.Volume > 0 && closestDown.Volume > 0
                && closestUp.Volume > 0 && closestDown.Height > 0 && closestUp.Height > 0
                && closestDown.Volume != closestUp.Volume)
            {
                // Slope times volume plus intercept. With (1000, 50 cm) below and (2000, 100 cm)
                // above, 15 becomes 1500 and gives 1500 * 0.05 + 0 = 75 cm. Math.Round defaults to
                // banker's rounding, so 72.5 gives 72.
                return (int)Math.Round(volumeLiters
                    * (closestUp.Height - closestDown.Height) / (closestUp.Volume - closestDown.Volume)
                    + (closestDown.Height - closestDown.Volume
                        * ((closestUp.Height - closestDown.Height) / (closestUp.Volume - closestDown.Volume))));
            }

            return null;
        }

        /// <summary>
        /// Computes the <b>volume</b> (in hl/dal) corresponding to the given
        /// <b>height</b> (in centimeters) using the abacus data of a tank.
        /// </summary>
        /// <param name="abacus"> The abacus entries of the tank, ordered or not. </param>
        /// <param name="height"> Measured height of the tank liquid level in centimeters. </param>
        /// <returns>
        /// The interpolated volume in hl/dal (rounded, normalized),
        /// or <c>null</c> if no abacus entry is available.
        /// If the tank is fuller than any known entry, <c>null</c> is returned.
        /// </returns>
        public async Task<double?> HeightToVolume(IList<AbacusInfo> abacus, double height)
        {
            // Feature is disabled entirely unless the global parameter is set (value must be true to be active)
            if (!await ParametersHandler.GetInstance(dal.Tenant).GetTankAbacusHandling())
            {
                return null;
            }

            // If no entry is at or below the height, the level is under the table and the abacus
            // is ignored.
            AbacusInfo? closestDown = abacus
                .Where(a => a.Hauteur <= height)
                .OrderByDescending(a => a.Hauteur)
                .FirstOrDefault();

            if (closestDown == null)
            {
                // Nothing to compute, the abacus has to be ignored
                return null;
            }

            AbacusInfo? closestUp = abacus
                .Where(a => a.Hauteur > height)
                .OrderBy(a => a.Hauteur)
                .FirstOrDefault();

            return InternalHeightToVolume(height, closestDown, closestUp);
        }

        /// <summary>
        /// Computes the <b>volume</b> (in hl/dal) corresponding to the given
        /// <b>height</b> (in centimeters) for a tank, querying only the two relevant
        /// abacus entries from the database instead of loading the full abacus array.
        /// </summary>
        /// <param name="tank"> The tank code (CODCUV_CU). </param>
        /// <param name="height"> Measured height of the tank liquid level in centimeters. </param>
        /// <returns>
        /// The interpolated volume in hl/dal (rounded, normalized),
        /// or <c>null</c> if no abacus entry is available.
        /// If the tank is fuller than any known entry, <c>null</c> is returned.
        /// </returns>
        public async Task<double?> HeightToVolume(string tank, double height)
        {
            // Feature is disabled entirely unless the global parameter is set (value must be true to be active)
            if (!await ParametersHandler.GetInstance(dal.Tenant).GetTankAbacusHandling())
            {
                return null;
            }

            // Heights are matched as text, so the value is rounded to whole centimeters and
            // zero-padded to five digits to make string order equal numeric order; 125.4 becomes
            // "00125". This holds only while stored HAUTEU_CQ values use the same width and
            // heights fit in five digits. The interpolation below still uses the unrounded height.
            string heightStr = Math.Round(height, 0).ToString("00000");

            var manager = ManagerFactory.GetManager<IAbacusManager>();

            var closestDownRaw = await manager.GetQuery(dal.Dal)
                .Where(a => a.CODCUV_CU == tank && a.HAUTEU_CQ.CompareTo(heightStr) <= 0)
                .OrderByDesc(a => a.HAUTEU_CQ)
                .FirstOrDefaultAsync();

            if (closestDownRaw == null)
            {
                // Nothing to compute, the abacus has to be ignored
                return null;
            }

            var closestUpRaw = await manager.GetQuery(dal.Dal)
                .Where(a => a.CODCUV_CU == tank && a.HAUTEU_CQ.CompareTo(heightStr) > 0)
                .OrderBy(a => a.HAUTEU_CQ)
                .FirstOrDefaultAsync();

            var mapper = new MapperFactory().GetMapper<cuvabaq, AbacusInfo>(true);
            var closestDown = mapper.Transform(closestDownRaw);
            var closestUp = mapper.Transform(closestUpRaw);

            return InternalHeightToVolume(height, closestDown, closestUp);
        }

        // Shared height -> volume algorithm used by both the in-memory array overload
        // and the database-backed tank overload.
        private double? InternalHeightToVolume(double height, AbacusInfo closestDown, AbacusInfo? closestUp)
        {
            if (closestDown == null)
            {
                return null;
            }

            if (closestDown.Hauteur == height)
            {
                // On an exact match the stored volume is scaled back down by 100.
                return Math.Round(closestDown.Volume / 100.0, 2);
            }
            else if (closestDown.Hauteur == 0)
            {
                return null;
            }
            else if (closestUp == null)
            {
                return null;
            }

            (double x1, double y1) = (closestDown.Hauteur, closestDown.Volume);
            (double x2, double y2) = (closestUp.Hauteur, closestUp.Volume);
            // Solves the line through (x1, y1) and (x2, y2): y0 is 1 - x2/x1, y is the intercept
            // and x the slope. With (50 cm, 1000) and (100 cm, 2000), y0 is -1, the intercept is 0
            // and the slope is 20, so a height of 75 gives 75 * 20 / 100 = 15.
            double y0 = x2 * -1 / x1 + 1;
            if (y0 == 0)
            {
                return null;
            }
            double y = (y2 - x2 * y1 / x1) / y0;
            double x = (y1 - y) / x1;

            return Math.Round((height * x + y) / 100, 2);
        }

        // cuvabaq.HAUTEU_CQ is stored as a fixed-width digit string ("00125").
        private static double ParseHeight(string heightStr)
        {
            // Leading zeros are dropped before parsing: "00125" gives 125, and an all-zero or
            // blank value gives 0. Any other non-digit content makes double.Parse throw.
            string rawHeight = heightStr.TrimStart('0').RemoveWhitespace();
            return string.IsNullOrEmpty(rawHeight) ? 0 : double.Parse(rawHeight);
        }
    }
}
