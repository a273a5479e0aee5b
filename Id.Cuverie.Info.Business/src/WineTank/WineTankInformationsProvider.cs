/*
 * Computes a wine tank's state at a given instant (volume, product, open/close status, key dates
 * and treatment flags) and the kilos it received, by replaying its movement lines.
 * CommonInformationsExtract is the shared core. It reads the tank's lines before the cutoff and
 * stops at the first valid outgoing line that emptied the tank toward another tank, which becomes
 * a hard-limit key. It may also add a synthetic archive line, then sorts everything.
 * GetInformationsAtDate and GetVolumeProduct then total only the lines after that key, and
 * GetKilosAtDate relies on the first must entry instant found by GetInformationsAtDate. Overloads
 * take a tank code, a cuve entity or a WineTankInfo and all end up in the WineTankInfo version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZiggyCreatures.Caching.Fusion;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Tools;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.WineTank;
using Id.Common.Extensions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.WineTank
{
    /// <summary>
    /// Reads movement data through the injected IDalCuverie and holds no state besides it, so each
    /// call recomputes from the database.
    /// </summary>
    public class WineTankInformationsProvider
    {
        /// <summary>
        /// Supplies both the Dal handle used for every manager query and the Tenant used to look up
        /// application parameters.
        /// </summary>
        private IDalCuverie dal;

        public WineTankInformationsProvider(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Resolves the code to a cuve through GetTank, which throws DataValidationException when
        /// the tank does not exist, then continues with the entity overload.
        /// </summary>
        public async Task<WineTankInformations> GetInformationsAtDate(string wineTank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            cuve tank = await GetTank(wineTank);

            return await GetInformationsAtDate(tank, maxDateTime, excludedMovements);
        }

        /// <summary>
        /// Retourne la cuve correspondant au code spécifié.
        /// <br/>La cuve doit exister.
        /// </summary>
        private async Task<cuve> GetTank(string wineTank)
        {
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();

            var pk = new TankPk { Code = wineTank };
            cuve tank = await tankManager.GetByCode(this.dal.Dal, pk).GetObjectAsync();
            if (tank == null)
            {
                throw new DataValidationException("La cuve " + wineTank + " n'existe pas");
            }

            return tank;
        }

        /// <summary>
        /// Maps the entity to a WineTankInfo with MapperFacade so the computation works on code,
        /// archive volume and archive product only.
        /// </summary>
        public async Task<WineTankInformations> GetInformationsAtDate(cuve tank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            return await GetInformationsAtDate(MapperFacade.Map<cuve, WineTankInfo>(tank, null), maxDateTime, excludedMovements);
        }

        /// <summary>
        /// Starts from the base volume and product given by CommonInformationsExtract and adds
        /// every sorted line after the hard-limit key. Valid lines feed the valid totals, every
        /// line feeds the all-movements totals, and counted non-archive lines set dates and flags.
        /// </summary>
        public async Task<WineTankInformations> GetInformationsAtDate(WineTankInfo tank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            WineTankInformations result = new WineTankInformations
            {
                WineTankCode = tank.Code,
                InformationsDate = maxDateTime
            };

            // When a hard limit was found, the base is that line's final volume (zero by its
            // selection test) and its product; otherwise the base stays at 0 and null.
            CommonInformations basicInfos = await this.CommonInformationsExtract(tank, maxDateTime, excludedMovements);

            result.VolumeValidMovements = basicInfos.VolumeValidMovements;
            result.ProductValidMovements = basicInfos.ProductValidMovements;
            result.OpenCloseStatus = OpenCloseState.Opened;
            result.IsChaptalized = false;
            result.IsYeast = false;
            result.WithMustAfterChaptalization = false;
            // Both totals start from the same base, and the loop then grows them separately.
            result.VolumeAllMovements = result.VolumeValidMovements;
            result.ProductAllMovements = result.ProductValidMovements;
            result.WithNitrogenSupplement = false;

            // With no lines at all, the tank is reported empty with no product.
            if (basicInfos.Calc.Count == 0)
            {
                result.VolumeValidMovements = 0;
                result.ProductValidMovements = null;
            }

            // This tenant setting decides whether non-valid lines may also set the dates, the
            // flags and the open/close status; it does not affect the valid volume.
            bool withNonValidVolumes = await ParametersHandler.GetInstance(this.dal.Tenant).WithNonValidVolumes();
            IComparer<OperationIdentifier> keyComparer = new OperationIdentifierComparer();
            OperationsTypeHelper opsTypeHelper = new OperationsTypeHelper(this.dal);

            // Calc is already sorted, so the "first" instants come from the earliest qualifying
            // line, while product and status come from the last one.
            foreach (OperationInformations oi in basicInfos.Calc)
            {
                // The comparison is strict, so the hard-limit line itself is skipped; its
                // contribution is only the base volume set by the extract.
                if (keyComparer.Compare(oi.Key, basicInfos.MinKey) > 0)
                {
                    if (oi.Key.OperationDateTime.CompareTo(basicInfos.MaxMvtDateTime) <= 0)
                    {
                        // Ajout opération uniquement mouvements non archivés
                        if (!oi.IsArchive)
                        {
                            // Non-archive lines appear in Operations whether valid or not, with
                            // only the date part kept; "O" maps to Origin and any other value to
                            // Destination.
                            result.Operations.Add(new WineTankOperation(oi.OperationCode, oi.Valid, oi.OperationDate.Date, oi.OriginDestination.Equals("O") ? OriginDestination.Origin : OriginDestination.Destination));
                        }

                        // Volumes accumulate, but the product is overwritten, so the product
                        // reported is that of the last valid line.
                        if (oi.Valid)
                        {
                            result.VolumeValidMovements += oi.Volume;
                            result.ProductValidMovements = oi.Product;
                        }

                        if (oi.Valid || withNonValidVolumes)
                        {
                            if (!oi.IsArchive)
                            {
                                // Only the first counted non-archive line sets this, because later
                                // lines see HasValue and skip it.
                                if (!result.FirstMovementInstant.HasValue)
                                {
                                    result.FirstMovementInstant = oi.OperationDate;
                                }

                                if (!result.FirstFillingInstant.HasValue)
                                {
                                    // The first filling is the first destination line with a
                                    // positive volume; outgoing lines or zero-volume entries never
                                    // set it.
                                    if (oi.OriginDestination.Equals("D") && oi.Volume > 0)
                                    {
                                        result.FirstFillingInstant = oi.OperationDate;
                                    }
                                }

                                // first must entry
                                if (EnumHelper.ToEnum<MovementType>(oi.MovementNumber.Substring(0, 1)).IsOneOf(MovementType.GrapeEntry, MovementType.MustEntry, MovementType.BelonUnloading))
                                {
                                    // The movement type above comes from the first character of
                                    // MovementNumber, so every line needs a non-empty movement
                                    // number or Substring throws.
                                    if (!result.FirstMustEntryInstant.HasValue)
                                    {
                                        result.FirstMustEntryInstant = oi.OperationDate;
                                    }

                                    // real next chaptalization or supplement finding
                                    result.LastMustEntryInstant = oi.OperationDate;
                                    // Chaptalization is detected further down in this same
                                    // iteration, so a must entry counts as after chaptalization
                                    // only when an earlier line was a chaptalization. Example:
                                    // must entry, then chaptalization, then must entry gives true;
                                    // a single line that is both gives false.
                                    if (result.IsChaptalized)
                                    {
                                        result.WithMustAfterChaptalization = true;
                                    }
                                }

                                // Each helper call is awaited per line. Once set, these flags are
                                // never reset, so any counted line of that type within the window
                                // is enough.
                                if (await opsTypeHelper.IsChaptalization(oi.OperationCode))
                                {
                                    result.IsChaptalized = true;
                                }

                                if (await opsTypeHelper.IsYeasting(oi.OperationCode))
                                {
                                    result.IsYeast = true;
                                }

                                if (await opsTypeHelper.IsNitrogenSupplement(oi.OperationCode))
                                {
                                    result.WithNitrogenSupplement = true;
                                }
                            }

                            // Empty status strings leave the previous status in place, which
                            // includes the archive line's empty string. The last line with a
                            // status therefore decides, and the default is Opened.
                            if (!String.IsNullOrEmpty(oi.OpenCloseState))
                            {
                                result.OpenCloseStatus = EnumHelper.ToEnum<OpenCloseState>(oi.OpenCloseState);
                            }
                        }

                        // Every line after the key counts here whatever its validity and whatever
                        // the non-valid-volumes setting.
                        result.VolumeAllMovements += oi.Volume;
                        result.ProductAllMovements = oi.Product;
                    }
                }
            }

            // Math.Round on a decimal rounds half to even, so 12.345 becomes 12.34. A result of
            // zero or less, such as a tiny 0.004 residue, clears the product.
            result.VolumeValidMovements = Math.Round(result.VolumeValidMovements, 2);
            if (result.VolumeValidMovements <= 0)
            {
                result.ProductValidMovements = null;
            }

            result.VolumeAllMovements = Math.Round(result.VolumeAllMovements, 2);
            if (result.VolumeAllMovements <= 0)
            {
                result.ProductAllMovements = null;
            }

            return result;
        }

        /// <summary>
        /// Builds the working set shared by GetInformationsAtDate and GetVolumeProduct: the cutoff
        /// instant, the optional hard-limit key with its base volume and product, and the lines to
        /// replay.
        /// </summary>
        private async Task<CommonInformations> CommonInformationsExtract(WineTankInfo tank, DateTime? maxDateTime, IList<string> excludedMovements)
        {
            CommonInformations result = new CommonInformations();

            IList<OperationInformations> lines = await GetLinesForInformations(tank, maxDateTime, excludedMovements);

            // A null cutoff becomes DateTime.MaxValue, so every fetched line passes the later date
            // tests.
            result.MaxMvtDateTime = maxDateTime.HasValue ? maxDateTime.Value : DateTime.MaxValue;
            result.Calc = new List<OperationInformations>();
            foreach (OperationInformations oi in lines)
            {
                // filter invalid current
                if (oi.Key.OperationDateTime.CompareTo(result.MaxMvtDateTime) <= 0)
                {
                    // if output operation, and if valid and volume > 0 and final volume = 0 ---> Valid source same product
                    if (oi.OriginDestination.Equals("O"))
                    {
                        // Don't use virtual valid source movements
                        if (oi.Valid && oi.RawVolume > 0 && oi.FinalVolume == 0 && !tank.Code.Equals(oi.OtherEndWineTank))
                        {
                            // hard limit
                            result.MinKey = oi.Key;
                            // The selection test requires FinalVolume to be 0, so the base volume
                            // here is always zero and only the product is carried over.
                            result.VolumeValidMovements = oi.FinalVolume;
                            result.ProductValidMovements = oi.Product;
                        }
                        // Every origin line before the cutoff is kept, including the limit line
                        // itself; the callers' strict key comparison drops it again.
                        result.Calc.Add(oi);
                    }

                    // if input operation
                    if (oi.OriginDestination.Equals("D"))
                    {
                        // Lines whose direction is neither "O" nor "D" are never added to Calc.
                        result.Calc.Add(oi);
                    }

                    // Reading stops at the limit line, so lines that come after it in the
                    // manager's order are never examined. The result therefore depends on the
                    // order GetLinesForInformations returns.
                    if (result.MinKey != null)
                    {
                        break;
                    }
                }
            }

            // The synthetic archive line is added only when no hard limit was found, the tenant is
            // not itself flagged as archive, and the tank has a non-zero archive volume.
            ApplicationParameters param = ParametersHandler.GetInstance(this.dal.Tenant);
            if (result.MinKey == null && !param.IsArchive() && tank.ArchiveVolume != 0)
            {
               result.Calc.Add(await CreateArchiveInformations(param, tank));
            }

            // Sorting uses OperationInformations' own ordering. Both callers rely on it for
            // first/last semantics, and the archive line is placed among the real lines by that
            // same ordering.
            result.Calc.Sort();

            return result;
        }

        /// <summary>
        /// Lightweight result of GetVolumeProduct: rounded volume and the product of the last
        /// counted line, or null when the volume is zero or less.
        /// </summary>
        public record VolumeProduct(decimal Volume, string Product);

        /// <summary>
        /// Same tank resolution as GetInformationsAtDate, so an unknown code throws
        /// DataValidationException.
        /// </summary>
        public async Task<VolumeProduct> GetVolumeProduct(string wineTank, DateTime? maxDateTime, IList<string> excludedMovements = null, bool validOnly = true)
        {
            cuve tank = await GetTank(wineTank);

            return await GetVolumeProduct(tank, maxDateTime, excludedMovements, validOnly);
        }

        public async Task<VolumeProduct> GetVolumeProduct(cuve tank, DateTime? maxDateTime, IList<string> excludedMovements = null, bool validOnly = true)
        {
            return await GetVolumeProduct(MapperFacade.Map<cuve, WineTankInfo>(tank, null), maxDateTime, excludedMovements, validOnly);
        }

        /// <summary>
        /// Applies the same key, cutoff and rounding rules as GetInformationsAtDate without
        /// computing dates or flags. With validOnly false, the result matches VolumeAllMovements
        /// and ProductAllMovements; with true, it matches the valid totals.
        /// </summary>
        public async Task<VolumeProduct> GetVolumeProduct(WineTankInfo tank, DateTime? maxDateTime, IList<string> excludedMovements = null, bool validOnly = true)
        {
            CommonInformations basicInfos = await this.CommonInformationsExtract(tank, maxDateTime, excludedMovements);

            IComparer<OperationIdentifier> keyComparer = new OperationIdentifierComparer();

            decimal volume = 0;
            string product = null;

            foreach (OperationInformations oi in basicInfos.Calc)
            {
                if (keyComparer.Compare(oi.Key, basicInfos.MinKey) > 0)
                {
                    if (oi.Key.OperationDateTime.CompareTo(basicInfos.MaxMvtDateTime) <= 0)
                    {
                        if (oi.Valid || !validOnly)
                        {
                            volume += oi.Volume;
                            product = oi.Product;
                        }
                    }
                }
            }

            volume = Math.Round(volume, 2);
            if (volume <= 0)
            {
                product = null;
            }

            return new VolumeProduct(volume, product);
        }

        /// <summary>
        /// Resolves the code the same way GetTank does and throws the same DataValidationException
        /// for an unknown tank.
        /// </summary>
        public async Task<WineTankInputInfo> GetKilosAtDate(string wineTank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();

            var pk = new TankPk { Code = wineTank };
            cuve tank = await tankManager.GetByCode(this.dal.Dal, pk).GetObjectAsync();
            if (tank == null)
            {
                throw new DataValidationException("La cuve " + wineTank + " n'existe pas");
            }

            return await GetKilosAtDate(tank, maxDateTime, excludedMovements);
        }

        public async Task<WineTankInputInfo> GetKilosAtDate(cuve tank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            return await GetKilosAtDate(MapperFacade.Map<cuve, WineTankInfo>(tank, null), maxDateTime, excludedMovements);
        }

        /// <summary>
        /// Sums kilos and volume received since the tank's first must entry, prorating each
        /// operation's kilos to the share of its volume that went into this tank.
        /// </summary>
        public async Task<WineTankInputInfo> GetKilosAtDate(WineTankInfo tank, DateTime? maxDateTime, IList<string> excludedMovements = null)
        {
            WineTankInputInfo result = new WineTankInputInfo
            {
                WineTankCode = tank.Code,
                InformationsDate = maxDateTime
            };

            WineTankInformations infos = await GetInformationsAtDate(tank, maxDateTime, excludedMovements);

            // Without a must entry before the cutoff, only the code and date are set on the result
            // and no kilo query is made.
            if (!infos.FirstMustEntryInstant.HasValue)
            {
                return result;
            }

            // Coefficient records are read through a data cache built on the conversion
            // coefficient manager and keyed by coefficient code.
            ICache<IPrimaryKey<tabled>, tabled> coefficientsCache = ManagerFactory.CreateDataCache<tabled, IConversionCoefficientManager>(this.dal.Dal);

            // The query bounds are whole dates only, so lines earlier on the first day or later on
            // the cutoff day are filtered out below using the full date and time.
            IList<MovementLineAndOperationData> lines = await GetLinesForKilos(tank, infos.FirstMustEntryInstant.Value, maxDateTime);
            foreach (var line in lines)
            {
                // Operations with zero or negative total volume are skipped, which also keeps the
                // division in the kilo formula from dividing by zero.
                if (line.Operation.VOLUME_MO > 0)
                {
                    DateTime opeDateTime = MappingTools.MakeDateTime(line.Operation.DATOPE_MO, line.Operation.HEUOPE_MO).Value;
                    if (opeDateTime >= infos.FirstMustEntryInstant.Value && (!maxDateTime.HasValue || opeDateTime <= maxDateTime.Value))
                    {
                        // The weight defaults to 1. A missing coefficient code or a TEXTE1_TA
                        // value that does not parse as a decimal in the current culture leaves it
                        // at 1.
                        decimal weight = 1;
                        if (!String.IsNullOrEmpty(line.Operation.COEFKV_XX))
                        {
                            decimal parsedWeight;
                            if (decimal.TryParse((await coefficientsCache.Get(new ConversionCoefficientPk { Code = line.Operation.COEFKV_XX })).TEXTE1_TA, out parsedWeight))
                            {
                                weight = parsedWeight;
                            }
                        }

                        result.InputKilos += (Int32)Math.Round((decimal)line.Operation.NBKILO_XX * weight * (decimal)line.Line.VOLUME_ML / (decimal)line.Operation.VOLUME_MO, 0);
                        // Volume is summed unrounded from the same lines that contributed kilos.
                        result.InputVolume += (decimal)line.Line.VOLUME_ML;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches the tank's movement lines through the manager, restricted to strictly before
        /// maxDateTime: the same date with an earlier time, or an earlier date. A line at exactly
        /// the cutoff time is not returned.
        /// </summary>
        private async Task<IList<OperationInformations>> GetLinesForInformations(WineTankInfo tank, DateTime? maxDateTime, IList<string> excludedMovements)
        {
            IMovementLineManager movementManager = ManagerFactory.GetManager<IMovementLineManager>();

            FindOptions options = new FindOptions();

            if (maxDateTime.HasValue)
            {
                options.AddCriterion(
                    Criteria.Or(
                        Criteria.And(
                            Criteria.Equals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(maxDateTime)),
                            Criteria.Less(MvtligFields.HEUOPE_MO, MappingTools.ToTimeString(maxDateTime)) 
                        ),
                        Criteria.Less(MvtligFields.DATOPE_MO, MappingTools.ToDateString(maxDateTime))
                    )
                );
            }

            // Null or empty exclusion lists add no criterion.
            if (excludedMovements != null && excludedMovements.Count > 0)
            {
                options.AddCriterion(Criteria.Not(Criteria.In(MvtligFields.NUMMVT_MV, excludedMovements)));
            }

            // Movement numbers starting with "#" or "X" are always left out of the replay.
            options.AddCriterion(Criteria.Not(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "#")));
            options.AddCriterion(Criteria.Not(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "X")));

            return await movementManager.GetLinesForInformations(this.dal.Dal, tank.Code, options);
        }

        private async Task<OperationInformations> CreateArchiveInformations(ApplicationParameters parameters, WineTankInfo tank)
        {
            // A missing archive date falls back to DateTime.MinValue, which places the synthetic
            // line before any real movement.
            DateTime archiveDate = await parameters.GetArchiveDate() ?? DateTime.MinValue;
            // The synthetic line is stamped at 23:59 of the archive day.
            DateTime archiveOrientDate = archiveDate.AddHours(23).AddMinutes(59);
            OperationIdentifier key = new OperationIdentifier(archiveOrientDate, "M00000000000", "00", "N", "000");

            // The sign of ArchiveVolume picks the direction, and the signed volume is used as is,
            // so a negative archive volume lowers the total. Valid is true, so the line counts in
            // the valid totals; IsArchive keeps it out of Operations, dates and flags.
            return new OperationInformations
            {
                Key = key,
                OriginDestination = tank.ArchiveVolume > 0 ? "D" : "O",
                Volume = tank.ArchiveVolume,
                Product = tank.ArchiveProduct,
                MovementNumber = key.MovementNumber,
                OperationDate = archiveOrientDate,
                FinalVolume = tank.ArchiveVolume,
                Valid = true,
                OpenCloseState = "",
                OperationCode = "",
                IsArchive = true
            };
        }

        /// <summary>
        /// Selects the lines whose destination type is "K" and destination code is this tank, with
        /// movement numbers starting with "R" and dates in the whole-day range. They are ordered
        /// ascending by date, time, movement, operation and line number.
        /// </summary>
        private async Task<IList<MovementLineAndOperationData>> GetLinesForKilos(WineTankInfo tank, DateTime startDate, DateTime? maxDateTime)
        {
            IMovementLineManager movementManager = ManagerFactory.GetManager<IMovementLineManager>();

            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(MvtligFields.TYPDES_ML, "K"));
            options.AddCriterion(Criteria.Equals(MvtligFields.CODDES_ML, tank.Code));
            options.AddCriterion(Criteria.GreaterOrEquals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(startDate)));

            if (maxDateTime.HasValue)
            {
                options.AddCriterion(Criteria.LessOrEquals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(maxDateTime)));
            }

            options.AddCriterion(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "R"));

            options.AddToOrderBy(
                (MvtligFields.DATOPE_MO, true),
                (MvtligFields.HEUOPE_MO, true),
                (MvtligFields.NUMMVT_MV, true),
                (MvtligFields.NUMOPE_MO, true),
                (MvtligFields.NUMLIG_ML, true)
            );

            return await movementManager.GetAllWithOperations(this.dal.Dal, options);
        }

        /// <summary>
        /// Returns the instant of the latest valid line that left this tank with a positive volume
        /// toward another tank and brought its origin's final volume to zero or less. Lines whose
        /// movement number starts with "#" are excluded. Returns null when no line qualifies.
        /// </summary>
        public async Task<DateTime?> GetLastDump(string tank, DateTime? maxDateTime = null)
        {
            FindOptions options = new FindOptions();
            options.Where(Criteria.Equals(MvtligFields.TYPORI_ML, "K"))
                   .And(Criteria.Equals(MvtligFields.CODORI_ML, tank))
                   .And(Criteria.Equals(MvtligFields.VALIDE_ML, MappingTools.BoolToString(true)))
                   .And(Criteria.Greater(MvtligFields.VOLUME_ML, 0))
                   .And(Criteria.LessOrEquals(MvtligFields.VOFORI_ML, 0))
                   .And(Criteria.Different(MvtligFields.CODDES_ML, tank))
                   .And(Criteria.Not(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "#")));
            // This bound is date only; the loop below applies the exact time.
            if (maxDateTime != null)
            {
                options.AddCriterion(Criteria.LessOrEquals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(maxDateTime)));
            }

            // Newest first, so the loop can stop at the first line not after the cutoff.
            options.OrderByDesc(MvtligFields.DATOPE_MO)
                   .ThenByDesc(MvtligFields.HEUOPE_MO)
                   .ThenByDesc(MvtligFields.NUMMVT_MV)
                   .ThenByDesc(MvtligFields.NUMOPE_MO)
                   .ThenByDesc(MvtligFields.NUMLIG_ML);

            IMovementLineManager movementManager = ManagerFactory.GetManager<IMovementLineManager>();
            var result = await movementManager.GetAllAsync(this.dal.Dal, options);
            // A null cutoff becomes DateTime.MaxValue, so the newest line is taken.
            if (maxDateTime == null)
            {
                maxDateTime = DateTime.MaxValue;
            }

            DateTime? instant = null;
            foreach (var mvtlig in result)
            {
                // A line with no time gets a fixed fallback time string before being compared with
                // the cutoff.
                var instantLine = MappingTools.MakeDateTime(mvtlig.DATOPE_MO, string.IsNullOrEmpty(mvtlig.HEUOPE_MO) ? "2359" : mvtlig.HEUOPE_MO).Value;
                if (instantLine <= maxDateTime)
                {
                    instant = instantLine;
                    break;
                }
            }

            return instant;
        }

        /// <summary>
        /// Carries CommonInformationsExtract's output to its two callers. MinKey stays null when no
        /// hard limit was found, and Calc holds the sorted lines to replay.
        /// </summary>
        private class CommonInformations
        {
            public DateTime MaxMvtDateTime { get; internal set; }

            public decimal VolumeValidMovements { get; internal set; }

            public string ProductValidMovements { get; internal set; }

            public OperationIdentifier MinKey { get; internal set; }

            public List<OperationInformations> Calc { get; internal set; }
        }
    }
}
