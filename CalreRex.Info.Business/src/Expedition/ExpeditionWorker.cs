/*
 * Removes expedition lines and rebuilds expeditions (a header, a receipt and the lines attached to
 * it) from filters of per-criterion conditions. DeleteExpeditions normalizes each filter, turns
 * every criterion into an AND condition and has the line manager remove what matches.
 * SubmitExpeditions first validates every description, then normalizes them, then removes lines
 * for each description in the scope set by its center's import format. Only after all removals
 * does it create a header and receipt per description and attach free lines up to the requested
 * volume, splitting one line when needed. All methods share the data access object and a marc
 * cache built from it.
 */
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Expeditions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.Expedition
{
    public class ExpeditionWorker
    {
        /// <summary>
        /// The marc cache is built once per worker over the same data access object, so every marc
        /// lookup made by this instance goes through it.
        /// </summary>
        public ExpeditionWorker(ILanteNiaDal dal)
        {
            this.dal = dal;
            marcCache = ManagerFactory.CreateDataCache<ppmarcs, IMarcManager>(dal);
        }

        /// <summary>
        /// Filters are handled one after another, so deletions already issued for earlier filters
        /// stand when a later filter throws for missing criteria.
        /// </summary>
        public async Task DeleteExpeditions(IList<ExpeditionFilter> filter)
        {
            foreach (ExpeditionFilter flt in filter)
            {
                // AdaptData rewrites marc and batch numbers in place, so the conditions built
                // below compare against the zero-padded, prefixed form.
                AdaptData(flt);
                if (flt.Criteria == null || flt.Criteria.Count == 0)
                {
                    throw new ArgumentException("Missing criteria for expedition lines");
                }

                IExpeditionLineManager manager = ManagerFactory.GetManager<IExpeditionLineManager>();
                for (int i = 0; i < flt.Criteria.Count; i++)
                {
                    // A null result means the criterion's winery identifier matched no line; the
                    // criterion is skipped rather than removed with a broader condition.
                    FindOptions options = await CreateDeleteOptionsFromFilter(flt, i);
                    if (options != null)
                    {
                        await manager.RemoveExpeditions(dal, options);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the AND condition for one criterion of a delete filter. Year and center are
        /// checked on every call and both failures are collected into a single exception. Year,
        /// center and marc number are always part of the condition; each other criterion field adds
        /// a term only when it is set.
        /// </summary>
        private async Task<FindOptions> CreateDeleteOptionsFromFilter(ExpeditionFilter filter, int idxCrit)
        {
            FindOptions options = new FindOptions();
            And condition = new And();

            ValidationResult result = new ValidationResult();
            if (string.IsNullOrEmpty(filter.Year))
            {
                result.AddFailure(new ValidationFailure("Annee", filter.Year, "L'année est obligatoire"));
            }

            if (string.IsNullOrEmpty(filter.Center))
            {
                result.AddFailure(new ValidationFailure("Centre", filter.Center, "Le centre est obligatoire"));
            }

            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }

            condition.Add(Criteria.Equals(PexpligFields.ANNEEV_XX, filter.Year));
            condition.Add(Criteria.Equals(PexpligFields.CODCEN_CN, filter.Center));

            condition.Add(Criteria.Equals(PexpligFields.NOMARC_MA, filter.Criteria[idxCrit].MarcNumber));

            // if the marc is a CO package then no need to filter on batch number
            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].BatchNumber))
            {
                // The marc is looked up only when a batch number is given; a marc with a batch
                // reference (LOTREF_MA set) is matched without the batch term.
                ppmarcs marc = await GetMarcFromCache(filter.Year, filter.Center, filter.Criteria[idxCrit].MarcNumber);
                if (string.IsNullOrEmpty(marc.LOTREF_MA))
                {
                    condition.Add(Criteria.Equals(PexpligFields.NUMLOT_LO, filter.Criteria[idxCrit].BatchNumber));
                }
            }

            // A recipient code takes precedence; the recipient identifier is used only when no
            // code is given.
            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].Recipient))
            {
                condition.Add(Criteria.Equals(PexpligFields.DESTIN_XX, filter.Criteria[idxCrit].Recipient));
            }
            else if (filter.Criteria[idxCrit].RecipientIdentifier != null)
            {
                IRecipientManager manager = ManagerFactory.GetManager<IRecipientManager>();
                EntityIdentifierHelper idHelper = new EntityIdentifierHelper(dal);
                // The identifier is resolved to third codes, and an identifier that resolves to
                // nothing throws instead of producing a condition that matches no line.
                IList<string> recipients = await manager.GetThirdCodes(dal, idHelper.CreateFindOptions(filter.Criteria[idxCrit].RecipientIdentifier));
                if (recipients == null || recipients.Count == 0)
                {
                    throw new ArgumentException("Tiers inconnu " + filter.Criteria[idxCrit].RecipientIdentifier.ThirdCode);
                }

                condition.Add(Criteria.In(PexpligFields.DESTIN_XX, recipients));
            }

            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].Ranking))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODAPP_AP, filter.Criteria[idxCrit].Ranking));
            }

            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].FractionType))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODTFR_TF, filter.Criteria[idxCrit].FractionType));
            }

            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].Product))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODDEN_DM, filter.Criteria[idxCrit].Product));
            }

            // This adds a second IN term on the recipient column; since terms are ANDed, a line's
            // recipient must belong to both the recipient set above and the delivery type's set.
            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].DeliveryType))
            {
                // keep only the recipients belonging to the given liv type
                IRecipientManager recMgr = ManagerFactory.GetManager<IRecipientManager>();
                FindOptions opt = new FindOptions();
                opt.AddCriterion(Criteria.Equals(PtierspFields.TYPLIV_TI, filter.Criteria[idxCrit].DeliveryType));
                IList<string> recipients = await recMgr.GetThirdCodes(dal, opt);
                if (recipients == null || recipients.Count == 0)
                {
                    throw new ArgumentException("Aucun destinataire pour le type de livraison " + filter.Criteria[idxCrit].DeliveryType);
                }

                condition.Add(Criteria.In(PexpligFields.DESTIN_XX, recipients));
            }

            if (!string.IsNullOrEmpty(filter.Criteria[idxCrit].WineryIdentifier))
            {
                IExpeditionLineManager expedMgr = ManagerFactory.GetManager<IExpeditionLineManager>();
                // The winery identifier is translated into line numbers, which then restrict the
                // condition through NUMENR_XX.
                IList<uint> expeds = await expedMgr.GetLineNumenrForIdtCuverie(dal, filter.Criteria[idxCrit].WineryIdentifier);
                if (expeds != null && expeds.Count > 0)
                {
                    // When the winery identifier matches no lines, no options are returned,
                    // and nothing is deleted for this criterion.
                    condition.Add(Criteria.In(PexpligFields.NUMENR_XX, [.. expeds]));
                }
                else
                {
                    return null!;
                }
            }

            options.AddCriterion(condition);
            return options;
        }

        /// <summary>
        /// Validates every description before anything is touched, so one invalid description stops
        /// the whole call with no line removed or created. All removals then finish before the
        /// first header is created, so a later description's removal cannot delete lines just
        /// attached by an earlier one. Returns one header summary per description, in input order.
        /// </summary>
        public async Task<IList<ExpeditionHeader>> SubmitExpeditions(IList<ExpeditionDescription> description)
        {
            foreach (ExpeditionDescription desc in description)
            {
                ValidationResult check = new ValidationResult();
                if (string.IsNullOrEmpty(desc.Filter.Year))
                {
                    check.AddFailure(new ValidationFailure("Annee", desc.Filter.Year, "L'année est obligatoire"));
                }

                if (string.IsNullOrEmpty(desc.Filter.Center))
                {
                    check.AddFailure(new ValidationFailure("Centre", desc.Filter.Center, "Le centre est obligatoire"));
                }

                // This check also guarantees AdaptData below never sees null criteria, since it
                // iterates them directly.
                if (desc.Filter.Criteria == null || desc.Filter.Criteria.Count == 0)
                {
                    check.AddFailure(new ValidationFailure("Filter", desc.Filter, "Aucun critère défini"));
                }

                if (!check.IsValid)
                {
                    throw new DataValidationException(check);
                }
            }

            AdaptData(description);

            IExpeditionLineManager lineMgr = ManagerFactory.GetManager<IExpeditionLineManager>();
            foreach (ExpeditionDescription desc in description)
            {
                // A center with no import format throws here, after removals for earlier
                // descriptions have already been issued.
                pfoimpe format = await ManagerFactory.GetManager<IExpeditionImportFormatManager>().GetFormatForPressCenter(dal, desc.Filter.Center);
                if (format == null)
                {
                    throw new DataValidationException("Pas de format d'import pour le centre " + desc.Filter.Center);
                }

                await RemoveExpeditions(format, desc);
            }

            IList<ExpeditionHeader> result = new List<ExpeditionHeader>();
            foreach (ExpeditionDescription desc in description)
            {
                // The format is read again without a null check; the loop above has already thrown
                // for any center that had none.
                pfoimpe format = await ManagerFactory.GetManager<IExpeditionImportFormatManager>().GetFormatForPressCenter(dal, desc.Filter.Center);
                pexpent expHeader = await CreateExpeditions(format, desc);
                result.Add(ToExpeditionHeader(expHeader));
            }

            return result;
        }

        /// <summary>
        /// Copies only the key fields (year, center, type, number) that identify the created
        /// header.
        /// </summary>
        private ExpeditionHeader ToExpeditionHeader(pexpent exped)
        {
            return new ExpeditionHeader
            {
                Year = exped.ANNEEV_XX,
                Center = exped.CODCEN_CN,
                Type = exped.TYPENL_EX,
                Number = exped.NUMENL_EX
            };
        }

        /// <summary>
        /// Removes, criterion by criterion, the lines covered by the format's scope; a criterion
        /// whose options come back null is skipped.
        /// </summary>
        private async Task RemoveExpeditions(pfoimpe format, ExpeditionDescription description)
        {
            IExpeditionLineManager manager = ManagerFactory.GetManager<IExpeditionLineManager>();

            foreach (ExpeditionLineCriteria crit in description.Filter.Criteria)
            {
                FindOptions options = await CreateOptionsForRemove(format, description, crit);
                if (options != null)
                {
                    await manager.RemoveExpeditions(dal, options);
                }
            }
        }

        /// <summary>
        /// The format's support type decides how narrowly removal is scoped. MFD matches marc,
        /// fraction type and the winery recipients of the criterion's recipient; MAF drops the
        /// recipient term; MAR matches on marc only; IDC matches on line numbers found for the
        /// winery identifier. Any other type, and IDC with no winery identifier, adds nothing
        /// beyond year and center. No term excludes lines that already carry a receipt id.
        /// </summary>
        private async Task<FindOptions> CreateOptionsForRemove(pfoimpe format, ExpeditionDescription description, ExpeditionLineCriteria crit)
        {
            FindOptions options = new FindOptions();
            And condition = new And();
            condition.Add(Criteria.Equals(PexpligFields.ANNEEV_XX, description.Filter.Year));
            condition.Add(Criteria.Equals(PexpligFields.CODCEN_CN, description.Filter.Center));
            switch (format.TYPSUP_FI)
            {
                case "MFD":
                    condition.Add(Criteria.Equals(PexpligFields.NOMARC_MA, crit.MarcNumber));
                    // Fraction type is added even when empty, unlike in the filter-based builders.
                    condition.Add(Criteria.Equals(PexpligFields.CODTFR_TF, crit.FractionType));
                    condition.Add(Criteria.In(PexpligFields.DESTIN_XX, await ExpeditionTools.GetWineryRecipients(dal, crit.Recipient)));
                    break;
                case "MAF":
                    condition.Add(Criteria.Equals(PexpligFields.NOMARC_MA, crit.MarcNumber));
                    condition.Add(Criteria.Equals(PexpligFields.CODTFR_TF, crit.FractionType));
                    break;
                case "MAR":
                    condition.Add(Criteria.Equals(PexpligFields.NOMARC_MA, crit.MarcNumber));
                    break;
                case "IDC":
                    if (!string.IsNullOrEmpty(crit.WineryIdentifier))
                    {
                        IExpeditionLineManager manager = ManagerFactory.GetManager<IExpeditionLineManager>();
                        IList<uint> expeds = await manager.GetLineNumenrForIdtCuverie(dal, crit.WineryIdentifier);
                        if (expeds != null && expeds.Count > 0)
                        {
                            condition.Add(Criteria.In(PexpligFields.NUMENR_XX, [.. expeds]));
                        }
                        else
                        {
                            // A winery identifier that matches no lines removes nothing.
                            return null!;
                        }
                    }
                    break;
            }

            options.AddCriterion(condition);

            return options;
        }

        /// <summary>
        /// Validates the description, then creates the header and its receipt before touching any
        /// line, so the receipt's keys and id are ready to stamp onto lines. Each criterion then
        /// pulls free matching lines, orders them and attaches them until its volume is met or the
        /// lines run out. A volume of zero means every matching free line is attached.
        /// </summary>
        private async Task<pexpent> CreateExpeditions(pfoimpe format, ExpeditionDescription description)
        {
            await CheckExpeditionData(dal, description);

            pexpent header = await CreateExpeditionHeader(format, description);
            pexpdaa daa = await CreateReceipt(format, header, description);

            ProductivityHandler produitHandler = new ProductivityHandler(dal);

            for (int idxCrit = 0; idxCrit < description.Filter.Criteria.Count; idxCrit++)
            {
                decimal volume = (decimal)description.Filter.Criteria[idxCrit].Volume;
                // Volume arrives as a double and is handled as a decimal so the subtraction and
                // tolerance tests below are exact.
                bool withVol = volume != 0.0m;

                FindOptions options = await CreateOptionsFromFilter(description, idxCrit);

                IExpeditionLineManager manager = ManagerFactory.GetManager<IExpeditionLineManager>();
                IList<pexplig> expedLines = await manager.GetAllAsync(dal, options);
                expedLines = SortExpeditionLines(expedLines, description, idxCrit);

                foreach (pexplig expLig in expedLines)
                {
                    // Lines that already carry a receipt id are left alone even when the query
                    // returns them.
                    if (!string.IsNullOrEmpty(expLig.IDTDAA_EX))
                        continue;

                    // With tolerance 5 and 12 still requested, a line of 15 is attached whole
                    // (|15-12| = 3 ≤ 5) and leaves -3, which ends the criterion. A line of 20
                    // differs by 8 and goes to the split branch instead.
                    decimal marcVol = (decimal)expLig.VOLENL_EX;

                    // Use the whole marc if no volume has been specified
                    // Or
                    // Use the whole marc if it correspond to the remaining volume
                    // Or
                    // use the whole marc if its volume is inside the specific tolerance
                    if (!withVol ||
                        volume >= marcVol ||
                        (Math.Abs(marcVol - volume) <= (decimal)format.TOLVOL_FI))
                    {
                        // add to the daa
                        expLig.NUMENL_EX = daa.NUMENL_EX;
                        expLig.TYPENL_EX = daa.TYPENL_EX;
                        expLig.IDTDAA_EX = daa.IDTDAA_EX;
                        // A line keeps its own pre date and time when it has them; only empty ones
                        // take the header's operation date and time.
                        if (expLig.DATPRE_EX == null)
                        {
                            expLig.DATPRE_EX = header.DATENL_EX;
                            expLig.HEUPRE_EX = header.HEUENL_EX;
                        }

                        // leave if volume is satisfied
                        if (!withVol)
                            continue;

                        // Example: 12 requested, lines of 7 then 4 leave 5 then 1, and the loop
                        // keeps looking; a negative or zero remainder ends it.
                        volume -= marcVol;
                        if (volume <= 0.0m)
                            break;
                    }
                    else // Fractionned Marc
                    {
                        // The remaining volume is converted to kilos for the line's product and
                        // year. If that equals the line's whole weight, one kilo is held back so
                        // the original line does not drop to zero kilos.
                        int newKilos = await produitHandler.ConvertVolumeToKilos(expLig.CODDEN_DM, expLig.ANNEEV_XX, (double)volume);
                        if (newKilos == expLig.KILENL_EX)
                        {
                            newKilos--;
                        }

                        // update whole marc
                        expLig.KILENL_EX = expLig.KILENL_EX - newKilos;
                        // Taking 12 from a line of 20 volume and 500 kilos, with 300 converted
                        // kilos, leaves 8 and 200 on the original. Its receipt id stays empty, so
                        // it remains available as a free line.
                        expLig.VOLENL_EX = expLig.VOLENL_EX - (double)volume;

                        // make a new one for attaching to the daa
                        pexplig newMarc = (pexplig)expLig.Clone();
                        newMarc.KILENL_EX = newKilos;
                        newMarc.VOLENL_EX = (double)volume;
                        newMarc.NUMENL_EX = daa.NUMENL_EX;
                        newMarc.TYPENL_EX = daa.TYPENL_EX;
                        newMarc.IDTDAA_EX = daa.IDTDAA_EX;
                        if (newMarc.DATPRE_EX == null)
                        {
                            newMarc.DATPRE_EX = header.DATENL_EX;
                            newMarc.HEUPRE_EX = header.HEUENL_EX;
                        }

                        // The clone is created with FlushMode.Default, and its new values were set
                        // after cloning, so the clone does not carry the original line's receipt
                        // fields.
                        manager.Create(dal, newMarc, FlushMode.Default);

                        // Resetting the remainder to zero lets the insufficient-volume check after
                        // the loop pass for this criterion.
                        volume = 0.0m;
                        break;
                    }
                }

                // Once the loop ends, anything left above zero that is at least the import format
                // tolerance means the lines could not cover the request. With a tolerance of 5 and
                // 12 requested, 8 found leaves 4 and passes, while 6 found leaves 6 and throws.
                if (volume > 0.0m && volume >= (decimal)format.TOLVOL_FI)
                {
                    throw new DataValidationException(new ValidationFailure("Volume", description.Filter.Criteria[idxCrit].Volume, "Volume insuffisant pour réaliser l'enlèvement"));
                }
            }

            return header;
        }

        /// <summary>
        /// Runs the description validator with the given data access object and throws once with
        /// every failure it collected.
        /// </summary>
        private async Task CheckExpeditionData(ILanteNiaDal dal, ExpeditionDescription description)
        {
            ExpeditionDescriptionValidator validator = new ExpeditionDescriptionValidator(dal);
            ValidationResult result = new ValidationResult();
            await validator.Validate(description, result);
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }

        private IList<pexplig> SortExpeditionLines(IList<pexplig> lines, ExpeditionDescription description, int idxCrit)
        {
            // if volume, try to match as much as possible to the given volume
            // last, if you must, try the bigger marc first
            if (description.Filter.Criteria[idxCrit].Volume != 0.0d)
            {
                // Sorting a copy leaves the list returned by the manager in its original order.
                List<pexplig> list = new List<pexplig>(lines);
                list.Sort((l1, l2) =>
                {
                    decimal searchedVol = (decimal)description.Filter.Criteria[idxCrit].Volume;

                    decimal l1Vol = (decimal)l1.VOLENL_EX;
                    decimal l2Vol = (decimal)l2.VOLENL_EX;

                    int n1 = l1Vol == searchedVol ? 0 : (l1Vol < searchedVol) ? 1 : 2;
                    int n2 = l2Vol == searchedVol ? 0 : (l2Vol < searchedVol) ? 1 : 2;

                    if (n1 < n2)
                    {
                        return -1;
                    }
                    else if (n1 > n2)
                    {
                        return 1;
                    }
                    else if (l1Vol < l2Vol)
                    {
                        return 1;
                    }
                    else if (l1Vol > l2Vol)
                    {
                        return -1;
                    }

                    return 0;
                });

                lines = list;
            }

            return lines;
        }

        /// <summary>
        /// Creates the expedition header for a description. Its number comes from the next counter
        /// for the year, center and type, and the operation date-time is split into separate date
        /// and time fields. The header is queued with FlushMode.Default rather than awaited, unlike
        /// the receipt.
        /// </summary>
        private async Task<pexpent> CreateExpeditionHeader(pfoimpe format, ExpeditionDescription description)
        {
            IExpeditionManager header = ManagerFactory.GetManager<IExpeditionManager>();
            pexpent expedLine = new pexpent()
            {
                ANNEEV_XX = description.Filter.Year,
                CODCEN_CN = description.Filter.Center,
                TYPENL_EX = description.Type,
                DATENL_EX = MappingTools.ToDateOnly(description.OperationDateTime)!.Value,
                HEUENL_EX = MappingTools.ToTimeOnly(description.OperationDateTime)!.Value,
                RESERV_EX = description.Booking,
                CODCIT_EX = description.Tank,
                NUMENL_EX = await header.GetNextCounter(dal, description.Filter.Year, description.Filter.Center, description.Type),
                IDTCUV_EX = MappingTools.HandleString(description.WineryIdentifier)
            };
            header.Create(dal, expedLine, FlushMode.Default);

            return expedLine;
        }

        /// <summary>
        /// Resolves the recipient and harvester into third codes, each from either a code or an
        /// identifier. It then creates the receipt under the header's year, center, type and
        /// number. The generated IDTDAA_EX is the id later stamped on every attached line.
        /// </summary>
        private async Task<pexpdaa> CreateReceipt(pfoimpe format, pexpent header, ExpeditionDescription description)
        {
            string destin = await ExpeditionTools.GetThirdCode<IRecipientManager>(dal, description.Recipient, description.RecipientIdentifier);
            string harvester = await ExpeditionTools.GetThirdCode<IHarvesterManager>(dal, description.Harveseter, description.HarvesterIdentifier);

            IExpeditionDutyManager daaManager = ManagerFactory.GetManager<IExpeditionDutyManager>();
            pexpdaa receipt = new pexpdaa()
            {
                ANNEEV_XX = header.ANNEEV_XX,
                CODCEN_CN = header.CODCEN_CN,
                TYPENL_EX = header.TYPENL_EX,
                NUMENL_EX = header.NUMENL_EX,
                IDTDAA_EX = IdGen.GetId(),
                NUMDAA_EX = MappingTools.HandleString(description.ReceiptNumber),
                DESTIN_XX = destin,
                LIVREU_XX = MappingTools.HandleString(harvester),
                DSTENG_CC = ""
            };
            await daaManager.CreateAsync(dal, receipt);
            return receipt;
        }

        /// <summary>
        /// Builds the condition selecting the free lines for one criterion. Besides year, center
        /// and marc, IDTDAA_EX must be empty, so lines already on a receipt are excluded. Recipient
        /// codes, whether given directly or resolved from an identifier, are widened through
        /// GetWineryRecipients. Unlike the delete builder, there is no winery identifier term.
        /// </summary>
        private async Task<FindOptions> CreateOptionsFromFilter(ExpeditionDescription description, int idxCrit)
        {
            FindOptions options = new FindOptions();
            And condition = new And();

            condition.Add(Criteria.Equals(PexpligFields.ANNEEV_XX, description.Filter.Year));
            condition.Add(Criteria.Equals(PexpligFields.CODCEN_CN, description.Filter.Center));
            condition.Add(Criteria.Equals(PexpligFields.IDTDAA_EX, ""));
            condition.Add(Criteria.Equals(PexpligFields.NOMARC_MA, description.Filter.Criteria[idxCrit].MarcNumber));
            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].BatchNumber))
            {
                // if the marc is a CO package then no need to filter on batch number
                ppmarcs marc = await GetMarcFromCache(description.Filter.Year, description.Filter.Center, description.Filter.Criteria[idxCrit].MarcNumber);
                if (string.IsNullOrEmpty(marc.LOTREF_MA))
                {
                    condition.Add(Criteria.Equals(PexpligFields.NUMLOT_LO, description.Filter.Criteria[idxCrit].BatchNumber));
                }
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].Ranking))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODAPP_AP, description.Filter.Criteria[idxCrit].Ranking));
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].FractionType))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODTFR_TF, description.Filter.Criteria[idxCrit].FractionType));
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].Product))
            {
                condition.Add(Criteria.Equals(PexpligFields.CODDEN_DM, description.Filter.Criteria[idxCrit].Product));
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].Recipient))
            {
                condition.Add(Criteria.In(PexpligFields.DESTIN_XX, await ExpeditionTools.GetWineryRecipients(dal, description.Filter.Criteria[idxCrit].Recipient)));
            }
            else if (description.Filter.Criteria[idxCrit].RecipientIdentifier != null)
            {
                IRecipientManager manager = ManagerFactory.GetManager<IRecipientManager>();
                EntityIdentifierHelper idHelper = new EntityIdentifierHelper(dal);
                IList<string> recipients = await manager.GetThirdCodes(dal, idHelper.CreateFindOptions(description.Filter.Criteria[idxCrit].RecipientIdentifier));
                if (recipients == null || recipients.Count == 0)
                {
                    // An identifier resolving to no third code throws rather than letting the
                    // criterion match nothing.
                    throw new ArgumentException("Tiers inconnu " + description.Filter.Criteria[idxCrit].RecipientIdentifier.ThirdCode);
                }

                condition.Add(Criteria.In(PexpligFields.DESTIN_XX, await ExpeditionTools.GetWineryRecipients(dal, recipients)));
            }

            // As in the delete builder, the delivery type's recipients are ANDed with any
            // recipient term already added.
            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].DeliveryType))
            {
                // keep only the recipients belonging to the given liv type
                IRecipientManager recMgr = ManagerFactory.GetManager<IRecipientManager>();
                FindOptions opt = new FindOptions();
                opt.AddCriterion(Criteria.Equals(PtierspFields.TYPLIV_TI, description.Filter.Criteria[idxCrit].DeliveryType));
                IList<string> recipients = await recMgr.GetThirdCodes(dal, opt);
                if (recipients == null || recipients.Count == 0)
                {
                    throw new ArgumentException("Aucun destinataire pour le type de livraison " + description.Filter.Criteria[idxCrit].DeliveryType);
                }

                condition.Add(Criteria.In(PexpligFields.DESTIN_XX, recipients));
            }

            options.AddCriterion(condition);
            return options;
        }

        /// <summary>
        /// Normalizes the criteria of every description's filter; it must run before any condition
        /// is built from them.
        /// </summary>
        private void AdaptData(IList<ExpeditionDescription> description)
        {
            foreach (ExpeditionDescription desc in description)
            {
                AdaptData(desc.Filter);
            }
        }

        /// <summary>
        /// A marc number not starting with "M" is left-padded with zeros to four characters, cut to
        /// its last four and prefixed with "M": "7" becomes "M0007" and "12345" becomes "M2345".
        /// Batch numbers get the same treatment with "L". Empty values and values already prefixed
        /// are left untouched.
        /// </summary>
        private void AdaptData(ExpeditionFilter filter)
        {
            foreach (ExpeditionLineCriteria crit in filter.Criteria)
            {
                if (!string.IsNullOrEmpty(crit.MarcNumber) && !crit.MarcNumber.StartsWith("M"))
                {
                    crit.MarcNumber = crit.MarcNumber.PadLeft(4, '0');
                    if (crit.MarcNumber.Length > 4)
                    {
                        crit.MarcNumber = crit.MarcNumber.Substring(crit.MarcNumber.Length - 4);
                    }

                    crit.MarcNumber = "M" + crit.MarcNumber;
                }

                if (!string.IsNullOrEmpty(crit.BatchNumber) && !crit.BatchNumber.StartsWith("L"))
                {
                    crit.BatchNumber = crit.BatchNumber.PadLeft(4, '0');
                    if (crit.BatchNumber.Length > 4)
                    {
                        crit.BatchNumber = crit.BatchNumber.Substring(crit.BatchNumber.Length - 4);
                    }

                    crit.BatchNumber = "L" + crit.BatchNumber;
                }
            }
        }

        /// <summary>
        /// The cache is keyed by year, center and marc number, matching the marc's primary key.
        /// </summary>
        private async Task<ppmarcs> GetMarcFromCache(string year, string center, string marcNumber)
        {
            return await marcCache.Get(new MarcPk() { Year = year, Center = center, MarcNumber = marcNumber });
        }

        /// <summary>
        /// The data access object passed to every manager call made by this worker.
        /// </summary>
        private ILanteNiaDal dal;

        /// <summary>
        /// Marc cache keyed by marc primary key, used only to read whether a marc has a batch
        /// reference.
        /// </summary>
        private ICache<IPrimaryKey<ppmarcs>, ppmarcs> marcCache;
    }
}
