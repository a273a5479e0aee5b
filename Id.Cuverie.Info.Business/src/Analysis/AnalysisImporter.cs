/*
 * Imports a batch of laboratory analysis results, writing each value onto an 'E' sample header's
 * detail rows or onto a movement compartment's analysis rows, depending on the first letter of the
 * sample prefix. ImportAnalysis validates and writes each row in input order and collects the
 * touched samples, movements and tanks in three sets. After the loop, those sets drive follow-up
 * recalculations in a fixed order: receiver choice per movement, tank then product analysis per
 * sample, and finally UpdatePressingCenterChoice for tanks that received a CHDEB result. Any
 * failed validation or lookup throws DataValidationException, which ends the import at that row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement;
using Id.Cuverie.Info.Business.Planning;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Sample;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using SystemTextJsonPatch;
using System.Runtime;
using System.Linq.Expressions;


namespace Id.Cuverie.Info.Business.Analysis
{
    /// <summary>
    /// Holds only the data access wrapper; every manager call receives dal.Dal, while the handlers
    /// it creates receive the whole wrapper.
    /// </summary>
    public class AnalysisImporter
    {
        private readonly IDalCuverie dal;

        public AnalysisImporter(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Rows are processed in input order. A consecutive row with the same 'E' sample number
        /// reuses the header already loaded instead of reading it again. impactBelon only matters
        /// for rows whose prefix starts with 'B', where it spreads the value to related movement
        /// lines.
        /// </summary>
        public async Task ImportAnalysis(IList<SampleAnalysis> analysis, bool impactBelon = false)
        {
            // Sets deduplicate keys so each follow-up runs once per key. mem_cpr holds tank codes
            // from CHDEB results, mem_ech holds sample numbers, and mem_doc holds movement
            // numbers.
            ISet<string> mem_cpr = new HashSet<string>();
            ISet<string> mem_ech = new HashSet<string>();
            ISet<string> mem_doc = new HashSet<string>();
            ISampleHeaderManager anaecheManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            IMovementLineManager movementLineManager = ManagerFactory.GetManager<IMovementLineManager>();
            ISampleDetailManager anaechdManager = ManagerFactory.GetManager<ISampleDetailManager>();
            IMovementOperationManager movementOperationManager = ManagerFactory.GetManager<IMovementOperationManager>();
            IMovementManager mouvementManager = ManagerFactory.GetManager<IMovementManager>();
            IMovementSampleManager movementSampleManager = ManagerFactory.GetManager<IMovementSampleManager>();

            // Starts empty, so the first row always differs from it and always triggers a lookup.
            string lastNumMvt = "";
            string lastNumOpe = "";
            anaeche analyseEche = null;
            mvtent ent = null;
            mvtope ope = null;

            foreach (SampleAnalysis analyse in analysis)
            {
                // Validation comes before anything is written for the row, so an invalid row
                // throws before it touches the database.
                await ValidateSampleAnalysis(analyse);
                // The document number is zero-padded to at least five digits and appended to the
                // prefix; for example, prefix "E" with document 42 gives "E00042", while 123456
                // stays "123456".
                string numMvt = analyse.PrelevPrefixe + analyse.PrelevDocument.ToString("00000");
                bool e = false;
                bool f = false;

                // e marks a new document and f marks a new compartment. A new document always
                // implies a new compartment, so both are set together.
                if (lastNumMvt != numMvt)
                {
                    e = true;
                    f = true;
                } 
                else if (lastNumOpe != analyse.PrelevCompart)
                {
                    f = true;
                }

                // Reads the first character of the prefix, so the prefix must be non-empty. 'E'
                // rows are sample headers; all other prefixes are movement documents.
                if (analyse.PrelevPrefixe[0] == 'E')
                {
                    if (e)
                    {
                        // When e is false, analyseEche still holds the header loaded for the
                        // previous row, which has this same number.
                        analyseEche = await anaecheManager.GetByCode(dal.Dal, new SampleHeaderPk { Identifier = numMvt }).Lock().GetObjectAsync();
                    }
                    // Also catches the first row when the lookup returns nothing, because
                    // analyseEche starts as null.
                    if (analyseEche == null)
                    {
                        throw new DataValidationException(
                            new ValidationFailure("numéroEchantillon", numMvt, $"L'échantillon {numMvt} est inconnu.")
                        );
                    }
                    // The last number is recorded only after the header is found, so a failed
                    // lookup is never treated as cached.
                    lastNumMvt = numMvt;
                    // The header must have sample type "E"; any other type rejects the row.
                    if (analyseEche.TYPECH_AE != "E")
                    {
                        throw new DataValidationException(
                            new ValidationFailure("analyseEche.TYPECH_AE", analyseEche.TYPECH_AE, $"Le type d'échantillon {analyseEche.TYPECH_AE} est incorrect.")
                        );
                    }
                    // Only tanks with BELOND_CU "D" and a positive volume are queued;
                    // UpdatePressingCenterChoice later acts only on these tank codes.
                    if (analyse.CodeAnalyse == "CHDEB") // on récupère les couleurs débit mise a jour de pcr
                    {
                        cuve tank = (cuve) tankManager.GetByCode(dal.Dal, new TankPk { Code = analyseEche.CODCUV_CU });
                        if (
                            tank is not null &&
                            tank.BELOND_CU == "D" &&
                            tank.VOLUME_CU > 0
                        )
                        {
                            mem_cpr.Add(tank.CODCUV_CU);
                        }
                    }
                    // Every existing detail row for this sample and analysis code receives the new
                    // value and date, so duplicate rows stay in step.
                    IList<anaechd> analysisDetails = await anaechdManager.GetByNumEchAndCodAna(dal.Dal, numMvt, analyse.CodeAnalyse);

                    foreach (anaechd detail in analysisDetails)
                    {
                        detail.VALANA_AD = analyse.Valeur;
                        detail.DATANA_AD = analyse.DateCreation;

                        anaechdManager.Update(dal.Dal, detail);
                    }


                    // When no detail row matched, one is created, numbered by
                    // GetNextNumanaByNumEch for this sample.
                    if (analysisDetails == null || analysisDetails.Count <= 0)
                    {
                        string numAna = await anaechdManager.GetNextNumanaByNumEch(dal.Dal, numMvt);
                        anaechd analysisDetail = new anaechd
                        {
                            NUMECH_AE = numMvt,
                            NUMANA_AD = numAna,
                            CODANA_AT = analyse.CodeAnalyse,
                            VALANA_AD = analyse.Valeur,
                            DATANA_AD = analyse.DateCreation,
                        };

                        await anaechdManager.CreateAsync(dal.Dal, analysisDetail);
                    }

                    // The header's entry date is overwritten on every row, so with several rows
                    // for one sample the last row's date remains.
                    analyseEche.DATSAI_AE = analyse.DateCreation;

                    await anaecheManager.UpdateAsync(dal.Dal, analyseEche);

                    mem_ech.Add(numMvt);
                }
                else
                {
                    // Movement documents: the movement header and then the compartment operation
                    // must both exist.
                    if (e)
                    {
                        ent = (mvtent) mouvementManager.GetByCode(dal.Dal, new MovementPk { Identifier = numMvt });
                    }

                    if (ent == null)
                    {
                        throw new DataValidationException(
                            new ValidationFailure("numéroEchantillon", numMvt, "Le document n'existe pas.")
                        );
                    }
                    // The operation is looked up by movement number and compartment together, so a
                    // compartment code is only meaningful within its own document.
                    if (f)
                    {
                        ope = (mvtope) movementOperationManager.GetByCode(dal.Dal, new MovementOperationPk { MovementNumber = numMvt, OperationNumber = analyse.PrelevCompart });
                    }
                    if (ope == null)
                    {
                        throw new DataValidationException(
                            new ValidationFailure("PrelevCompart", analyse.PrelevCompart, "Compartiment inconnu : " + analyse.PrelevCompart)
                        );
                    }
                    // A compartment with zero or negative volume is rejected as empty.
                    if (ope.VOLUME_MO <= 0)
                    {
                        throw new DataValidationException(
                            new ValidationFailure("PrelevCompart", analyse.PrelevCompart, "Compartiment vide : " + analyse.PrelevCompart)
                        );
                    }
                    // Reloads the header through the asynchronous query. The block below runs only
                    // when that query returns a header, and its ANNEEV_MV later limits the related
                    // movements to the same year.
                    ent = await mouvementManager.GetByCode(dal.Dal, new MovementPk { Identifier = numMvt }).GetObjectAsync();

                    if (ent != null)
                    {
                        // mise à jour ou création de l'analyse sur le mouvement (notamment si document de prélèvement)
                        mvtana ana = await movementSampleManager.GetByMouvCptCodana(dal.Dal, numMvt, analyse.PrelevCompart, analyse.CodeAnalyse);

                        // Upsert keyed on movement, compartment and analysis code: an existing row
                        // only has its value replaced.
                        if (ana != null)
                        {
                            ana.VALANA_MA = analyse.Valeur;

                            await movementSampleManager.UpdateAsync(dal.Dal, ana);
                        }
                        else
                        {
                            ana = new mvtana
                            {
                                NUMMVT_MV = numMvt,
                                NUMOPE_MO = analyse.PrelevCompart,
                                CODANA_AT = analyse.CodeAnalyse,
                                VALANA_MA = analyse.Valeur
                            };

                            await movementSampleManager.CreateAsync(dal.Dal, ana);
                        }
                        // Propagation runs only for 'B' documents when impactBelon is set.
                        if (analyse.PrelevPrefixe[0] == 'B' & impactBelon)
                        {
                            FindOptions options = new FindOptions();
                            options.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, numMvt));
                            options.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, analyse.PrelevCompart));
                            // The first line of the source compartment supplies the CODDES_ML and
                            // PRODES_ML pair that identifies related lines.
                            mvtlig? originalMovementLine = await movementLineManager.GetQuery(dal.Dal, options).FirstOrDefaultAsync();

                            options = new FindOptions();
                            options.AddCriterion(Criteria.Equals(MvtligFields.CODDES_ML, originalMovementLine!.CODDES_ML));
                            options.AddCriterion(Criteria.Equals(MvtligFields.PRODES_ML, originalMovementLine!.PRODES_ML));
                            // Fetches every movement line that shares that pair, across all
                            // movements; both passes below filter this one list.
                            IList<mvtlig> movementLines = await movementLineManager.GetAllAsync(dal.Dal, options);

                            // First pass: the other compartments of the same movement that share
                            // the pair. The clone keeps the movement number, code and value and
                            // only changes the compartment. For the source compartment itself the
                            // row already exists, so it is an update with the same value.
                            foreach (mvtlig movementLine in movementLines.Where(x => x.NUMMVT_MV == originalMovementLine.NUMMVT_MV))
                            {
                                mvtana mvtanaCopied = (mvtana)ana.Clone();
                                mvtanaCopied.NUMOPE_MO = movementLine.NUMOPE_MO;

                                mvtana? existingAnalysis = await movementSampleManager.GetByMouvCptCodana(dal.Dal, mvtanaCopied.NUMMVT_MV, mvtanaCopied.NUMOPE_MO, mvtanaCopied.CODANA_AT);

                                if (existingAnalysis != null)
                                {
                                    existingAnalysis.VALANA_MA = ana.VALANA_MA;

                                    await movementSampleManager.UpdateAsync(dal.Dal, existingAnalysis);
                                }
                                else
                                {
                                    await movementSampleManager.CreateAsync(dal.Dal, mvtanaCopied);
                                }
                            }
                            // Keeps only movements from the same year as the current header whose
                            // number starts with 'B', chosen among the movements of the matched
                            // lines.
                            options = new FindOptions();
                            options.AddCriterion(Criteria.Equals(MvtentFields.ANNEEV_MV, ent.ANNEEV_MV));
                            options.AddCriterion(Criteria.In(MvtentFields.NUMMVT_MV, movementLines.Where(x => x.NUMMVT_MV.StartsWith('B')).Select(x => x.NUMMVT_MV)));
                            IList<string> relatedMovements = await mouvementManager.GetQuery(dal.Dal, options)
                                .Select(x => x.NUMMVT_MV).ToListAsync();
                            // Second pass covers the matching lines whose movement is among
                            // those. That means lines of 'B' movements from the same year.
                            // The copy keeps the analysis code and value but
                            // takes that line's movement and compartment.
                            IList<mvtlig> relatedMovementLines = movementLines.Where(x => relatedMovements.Contains(x.NUMMVT_MV)).ToList();

                            foreach (mvtlig movementLine in relatedMovementLines)
                            {
                                mvtana mvtanaCopied = (mvtana)ana.Clone();
                                mvtanaCopied.NUMMVT_MV = movementLine.NUMMVT_MV;
                                mvtanaCopied.NUMOPE_MO = movementLine.NUMOPE_MO;

                                mvtana? existingAnalysis = await movementSampleManager.GetByMouvCptCodana(dal.Dal, mvtanaCopied.NUMMVT_MV, mvtanaCopied.NUMOPE_MO, mvtanaCopied.CODANA_AT);

                                if (existingAnalysis != null)
                                {
                                    existingAnalysis.VALANA_MA = ana.VALANA_MA;

                                    await movementSampleManager.UpdateAsync(dal.Dal, existingAnalysis);
                                }
                                else
                                {
                                    await movementSampleManager.CreateAsync(dal.Dal, mvtanaCopied);
                                }
                            }
                        }
                        // The movement is queued for the receiver-choice update only when its
                        // header was found.
                        mem_doc.Add(numMvt);
                    }
                }
            }

            // Follow-ups run after all rows are written, so each one sees the final values of the
            // batch.
            MovementHandler movementHandler = new MovementHandler(dal);
            AnalysisHandler analysisHandler = new AnalysisHandler(dal);

            foreach (string numMvt in mem_doc)
            {
                await movementHandler.UpdateReceiverChoice(numMvt);
            }

            // Kept as a list, so a product code appears once per qualifying tank;
            // UpdateProductAnalysis then runs once per entry, including repeats.
            List<string> mem_pro = new List<string>();

            foreach (string numEch in mem_ech)
            {
                // The header is read again because the cached analyseEche only holds the last 'E'
                // row's header.
                analyseEche = await anaecheManager.GetByCode(dal.Dal, new SampleHeaderPk { Identifier = numEch }).GetObjectAsync();
                if (analyseEche != null)
                {
                    cuve tank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = analyseEche.CODCUV_CU }).GetObjectAsync();
                    // Tank and product analyses are recalculated only for existing tanks with a
                    // positive volume.
                    if (tank != null && tank.VOLUME_CU > 0)
                    {
                       await analysisHandler.UpdateTankAnalysis(tank);
                         mem_pro.Add(tank.CODPRO_PR);
                    }
                }
            }
            
            
            foreach (string codpro in mem_pro)
            {
                await analysisHandler.UpdateProductAnalysis(codpro);
            }

            // Runs last, after tank and product analyses have been refreshed.
            await UpdatePressingCenterChoice(mem_cpr.ToList());
        }

        /// <summary>
        /// For each site with both pressing-center codes set, resolves a third from the CPRDEP_SE
        /// operation and then looks at that site's active tanks with BELOND_CU "D" and positive
        /// volume that appear in listCpr. For each such tank it reads the CHDEB value from the
        /// sample header matching the tank, product and group, and writes it as TYPMAR_PL on the
        /// third's removal planifications and their weighing-call headers. A null or empty list
        /// does nothing.
        /// </summary>
        public async Task UpdatePressingCenterChoice(IList<string> listCpr)
        {
            if(listCpr != null && listCpr.Count > 0)
            {
                ISiteManager siteManager = ManagerFactory.GetManager<ISiteManager>();
                ISampleTypeGroupManager sampleTypeGroupManager = ManagerFactory.GetManager<ISampleTypeGroupManager>();
                IOperationManager operationManager = ManagerFactory.GetManager<IOperationManager>();
                IOperationDetailManager operationDetailManager = ManagerFactory.GetManager<IOperationDetailManager>();
                IThirdManager thirdManager = ManagerFactory.GetManager<IThirdManager>();
                ILocationManager locationManager = ManagerFactory.GetManager<ILocationManager>();
                ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
                ISampleHeaderManager sampleHeaderManager = ManagerFactory.GetManager<ISampleHeaderManager>();
                ISampleDetailManager sampleDetailManager = ManagerFactory.GetManager<ISampleDetailManager>();
                IRemovalRequestManager removalRequestManager = ManagerFactory.GetManager<IRemovalRequestManager>();
                IWeighingCallHeaderManager weighingCallHeaderManager = ManagerFactory.GetManager<IWeighingCallHeaderManager>();
                // exist chains the checks: each step runs only if every earlier step succeeded for
                // this site.
                bool exist;

                FindOptions options = new FindOptions();
                // Sites lacking either code are excluded in the query itself.
                options.AddCriterion(Criteria.Different("CPRDEP_SE", ""));
                options.AddCriterion(Criteria.Different("CPRGAN_SE", ""));

                IList<site> sites = siteManager.GetAll(dal.Dal, options);

                // Declared outside the loop; it is read only when the current site's checks set
                // exist, and in that case it was assigned for this same site.
                string codTie = "";

                foreach (site site in sites)
                {
                    // CPRGAN_SE must name an existing sample type group, which is also the group
                    // used for the sample header lookup below.
                    exist = await sampleTypeGroupManager.CheckIfExistsAsync(dal.Dal, new SampleTypeGroupPk { Code = site.CPRGAN_SE });
                    if (exist)
                    {
                        operent operCourtage = await operationManager.GetByCode(dal.Dal, new OperationPk { Code = site.CPRDEP_SE }).GetObjectAsync();
                        exist = operCourtage != null;

                        if (exist)
                        {
                            // The third code is read from the operation detail with type "OXX" and
                            // parameter "CODTIE_TI", stored in VALTEX_OD.
                            operdet operationDetail = await operationDetailManager.GetByCode(dal.Dal, new OperationDetailPk { Operation = operCourtage.CODOPE_OP, Type = "OXX", Parameter = "CODTIE_TI" }).GetObjectAsync();
                            codTie = operationDetail.VALTEX_OD;
                        }
                    }

                    if (exist)
                    {
                        // The resolved third must exist before any planification is touched.
                        exist = await thirdManager.CheckIfExistsAsync(dal.Dal, new ThirdPk { Code = codTie });
                    }

                    if (exist)
                    {
                        options = new FindOptions();
                        options.AddCriterion(Criteria.Equals("CODSIT_SE", site.CODSIT_SE));

                        IList<lieu> listLocation = await locationManager.GetAllAsync(dal.Dal, options);

                        foreach (lieu location in listLocation)
                        {
                            // Same filters as the tank check in ImportAnalysis, plus ACTIVE_CU
                            // "O", restricted to this site's location.
                            options = new FindOptions();
                            options.AddCriterion(Criteria.Equals("CODLIE_LI", location.CODLIE_LI));
                            options.AddCriterion(Criteria.Equals("BELOND_CU", "D"));
                            options.AddCriterion(Criteria.Equals("ACTIVE_CU", "O"));
                            options.AddCriterion(Criteria.Greater("VOLUME_CU", 0));

                            IList<cuve> listTank = await tankManager.GetAllAsync(dal.Dal, options);

                            foreach (cuve tank in listTank)
                            {
                                string type_marc = null;
                                // Tanks not queued by the import are skipped, even when they pass
                                // the query filters.
                                if (listCpr.Contains(tank.CODCUV_CU))
                                {
                                    anaeche analyseEche = await sampleHeaderManager.GetByTankProductAnalysis(dal.Dal, tank.CODCUV_CU, tank.CODPRO_PR, site.CPRGAN_SE);
                                    if (analyseEche != null)
                                    {
                                        // Only the first CHDEB detail row supplies the value.
                                        anaechd analyseDetail = (await sampleDetailManager.GetByNumEchAndCodAna(dal.Dal, analyseEche.NUMECH_AE, "CHDEB")).FirstOrDefault();
                                        if (analyseDetail != null)
                                        {
                                            type_marc = analyseDetail.VALANA_AD;
                                        }
                                    }

                                    // Without a CHDEB value the tank's planifications are left
                                    // unchanged.
                                    if (type_marc != null)
                                    {
                                        options = new FindOptions();
                                        options.AddCriterion(Criteria.Equals("CODTIE_TI", codTie));
                                        options.AddCriterion(Criteria.Equals("CODCUV_CU", tank.CODCUV_CU));
                                        options.AddCriterion(Criteria.Equals("CODPRO_PR", tank.CODPRO_PR));

                                        // Removal planifications are matched on third, tank and
                                        // product together.
                                        IList<plande> removalPlanifications = await removalRequestManager.GetAllAsync(dal.Dal, options);

                                        foreach(plande removalPlanification in removalPlanifications)
                                        {
                                            removalPlanification.TYPMAR_PL = type_marc;
                                            await removalRequestManager.UpdateAsync(dal.Dal, removalPlanification);

                                            // The weighing-call header is keyed by the
                                            // planification's third and NOMARC_PL, and receives
                                            // the same TYPMAR_PL as the planification.
                                            SingleQuery<planap> weighingCallPlanificationQuery = weighingCallHeaderManager.GetByCode(dal.Dal, new WeighingCallHeaderPk { Third = removalPlanification.CODTIE_TI, Marc = removalPlanification.NOMARC_PL });
                                            planap weighingCallPlanification = await weighingCallPlanificationQuery.GetObjectAsync();

                                            weighingCallPlanification.TYPMAR_PL = type_marc;

                                            await weighingCallHeaderManager.UpdateAsync(dal.Dal, weighingCallPlanification);
                                        }

                                        // Situation and grouping are refreshed once per tank,
                                        // after all of its planifications have been updated.
                                        WeighingCallHandler weighingCallHelper = new WeighingCallHandler(this.dal);

                                        await weighingCallHelper.UpdateSituation(codTie, null, tank.CODCUV_CU);
                                        await weighingCallHelper.UpdateGrouping(codTie, null, tank.CODCUV_CU);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The validator collects every failure into one result, and the whole result is thrown
        /// together so the caller sees all problems with the row at once.
        /// </summary>
        private async Task ValidateSampleAnalysis(SampleAnalysis sample)
        {
            SampleAnalysisValidator validator = new SampleAnalysisValidator(dal.Dal);
            ValidationResult result = new ValidationResult();
            
            // Attendre la validation
            await validator.Validate(sample, result);
            
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }
    }
}
