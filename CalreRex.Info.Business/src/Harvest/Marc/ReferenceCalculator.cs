/*
 * Builds reference strings for grape batches (pbplots) and pomaces (ppmarcs) of one year and
 * writes them into REFLOT_LO or REFMAR_MA. The public entry points load locked records by centre
 * and numbers, then hand them to internal overloads. Those overloads build each reference field by
 * field from the composition settings and optionally save the records. Nothing happens unless
 * IsActive reports true, and that answer is cached for the life of the instance. The settings load
 * lazily on the first calculation and are then shared by all later calls.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Text;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Harvest.Marc
{
    public class ReferenceCalculator
    {
        private readonly IDalApports dal;
        /// <summary>
        /// Stays null until IsActive first runs. After that it holds the answer for the rest of
        /// this instance's life, even if the module or parameter changes.
        /// </summary>
        private bool? isActive;
        /// <summary>
        /// The Lazy wraps a Task, so the first access starts LoadSettings and every later access
        /// awaits that same task. A failed load, such as a missing composition, is therefore kept
        /// and rethrown on each later call.
        /// </summary>
        private readonly Lazy<Task<GrapeBatchMarcReferenceInfo>> Settings;

        public string Year { get; }

        public ReferenceCalculator(IDalApports dal, string year)
        {
            this.dal = dal;
            Year = year;
            // Deferring the load keeps the constructor off the database. Every caller checks
            // IsActive before Settings.Value, so an inactive calculator never loads settings.
            Settings = new Lazy<Task<GrapeBatchMarcReferenceInfo>>(async () => 
            {
                return await LoadSettings();
            });
        }

        public async Task< bool> IsActive()
        {
            if (!isActive.HasValue)
            {
                if ((await ModulesManager.GetInstance(dal.Tenant)).HasModule("RLM"))
                {
                    // This parameter is read for this calculator's year and defaults to false when
                    // unset.
                    var parametre = await ManagerFactory.GetManager<IParameterManager>().ReadBoolParameter(dal.Dal, "MARC_REFLOM_GEST", false, Year);
                    isActive = parametre;
                }
                else
                {
                    isActive = false;
                }
            }
            return isActive.Value;
        }


        /// <summary>
        /// Holds one padded value per settings.Details entry, in the same order, so Values[i]
        /// belongs to Details[i].
        /// </summary>
        private class GrapeBatchMarcReference
        {
            public IList<ReferenceValue> Values { get; private set; }

            public ReferenceValue this[int index]
            {
                get { return Values[index]; }
            }

            public GrapeBatchMarcReference()
            {
                Values = new List<ReferenceValue>();
            }

            /// <summary>
            /// Joins the values of the fields whose CalculationMode is not None, then passes the
            /// result through Truncate with settings.MaxLength. Fields set to None are still
            /// computed but are left out of the string.
            /// </summary>
            public string ToString(GrapeBatchMarcReferenceInfo settings)
            {
                var sb = new StringBuilder();

                // Details is indexed by Values' position, which lines up because both lists come
                // from the same Details sequence.
                for (int i = 0; i < Values.Count; i++)
                {
                    if (settings.Details[i].CalculationMode != ReferenceCalculationMode.None)
                    {
                        sb.Append(Values[i].Value);
                    }
                }
                return sb.ToString().Truncate((int)settings.MaxLength);
            }
        }


        private class ReferenceValue
        {
            public string FieldName{ get; set; }
            public string Value { get; set; }
            public string RawValue { get; set; }

            /// <summary>
            /// A null value becomes empty, goes through Truncate with field.Length, and is then
            /// left-padded with spaces to that length. For example, with Length 3, "A" gives "  A"
            /// and null gives "   ".
            /// </summary>
            internal static ReferenceValue Create(string value, GrapeBatchMarcReferenceFieldInfo field)
            {
                return new ReferenceValue
                {
                    FieldName = field.FieldName,
                    RawValue = value,
                    Value = (value ?? String.Empty).Truncate((int)field.Length).PadLeft((int)field.Length)
                }; 
            }
        }

        #region Batch

        /// <summary>
        /// When numbers is null, every batch of the year and centre is recalculated.
        /// </summary>
        public async Task CalculateBatches(string center, IList<string> numbers)
        {
            if (!await IsActive())
            {
                return;
            }

            IGrapesBatchManager batchManager = ManagerFactory.GetManager<IGrapesBatchManager>();

            var queryParameters = new FindOptions();
            queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, Year));
            queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, center));
            if (numbers != null)
            {
                queryParameters.AddCriterion(Criteria.In(PbplotsFields.NUMLOT_LO, numbers));
            }

            IList<pbplots> batchesData = await batchManager.GetQuery(dal.Dal, queryParameters).Lock().ToListAsync();
            await CalculateBatches(batchesData);
        }

        /// <summary>
        /// With flushData false, the caller gets the references set on the objects and saves them
        /// itself. IsActive is checked again because this overload can be called directly.
        /// </summary>
        internal async Task CalculateBatches(IList<pbplots> batchesData, bool flushData = true)
        {
            if (!await IsActive())
            {
                return;
            }
            var settings = await Settings.Value;

            // Saving happens only after the loop, so an exception for any batch leaves none of
            // them saved by this call.
            foreach (pbplots batch in batchesData)
            {
                var reference = await CalculateBatchReference(batch, settings);
                batch.REFLOT_LO = reference.ToString(settings);
            }

            if (flushData)
            {
                ManagerFactory.GetManager<IGrapesBatchManager>().UpdateAll(dal.Dal, batchesData);
            }
        }

        /// <summary>
        /// Fields are read one after another, in Details order, which LoadSettings sorts by
        /// NUMTRI_RD.
        /// </summary>
        private async Task< GrapeBatchMarcReference> CalculateBatchReference(pbplots batch, GrapeBatchMarcReferenceInfo settings)
        {
            var reference = new GrapeBatchMarcReference();

            foreach (GrapeBatchMarcReferenceFieldInfo field in settings.Details)
            {
                var value = await GetGrapeBatchFieldValue(batch, field);

                reference.Values.Add(ReferenceValue.Create(value, field));
            }
            return reference;
        }


        private async Task<string> GetGrapeBatchFieldValue(pbplots batch, GrapeBatchMarcReferenceFieldInfo field)
        {
            string value;
            // Field names must match exactly. Any name outside the handled list throws, which
            // stops the calculation for the whole list.
            switch (field.FieldName)
            {
                case "CODCEN_CN": // centre
                    value = batch.CODCEN_CN;
                    break;
                case "CODBSC_BC": // code peseur
                    value = batch.CODBSC_BC;
                    break;
                case "TYPLOM_XX": // code type de lot : première lettre du numéro de lot
                    // This needs NUMLOT_LO to have at least one character.
                    value = batch.NUMLOT_LO.Substring(0, 1);
                    break;
                case "NUMERO_XX": // numéro du lot
                    value = batch.NUMLOT_LO;
                    break;
                case "NUMSPX_XX": // numéro du lot sans sa première lettre, complété par des zéros
                    // Example: NUMLOT_LO "B42" with Length 5 gives "00042". The later padding in
                    // ReferenceValue.Create then changes nothing.
                    value = batch.NUMLOT_LO.Substring(1).PadLeft((int)field.Length, '0');
                    break;
                case "DESTIN_XX": // CVI destinatire prépondérant
                    // This issues one query per batch.
                    value = await GetMajorBatchRecipient(batch);
                    break;
                case "TYPLIV_LO": // Type livraison
                    value = batch.TYPLIV_LO;
                    break;
                case "CODCOM_CO": // Code commune
                    value = batch.CODCOM_CO; 
                    break;
                case "CODCEP_CE": // Code cépage
                    value = batch.CODCEP_CE; 
                    break;
                case "INCREM_XX": // Incrément
                    // INCREM_XX and "$" are recognised but rejected with NotSupportedException,
                    // while other unknown names get ArgumentException.
                    throw new NotSupportedException("Field type is not supported " + field.FieldName);
                case "$": // Compiled code
                    throw new NotSupportedException("Compiled code are not supported");
                default:
                    throw new ArgumentException("Unknown field name " + field.FieldName);
            }
            // ChangeType runs after a field has been picked, so a MarcNumber rule can replace any
            // field, not only the number fields.
            switch (field.ChangeType)
            {
                case Info.Model.Harvest.ReferenceChangeType.Identical:
                    break;
                case Info.Model.Harvest.ReferenceChangeType.MarcNumber:
                    // MarcNumber and MarcNumberNoPrefix replace the field value with the lot's pomace number when it
                    // has one; MarcNumberNoPrefix drops that number's first character.
                    value = string.IsNullOrEmpty(batch.NOMARC_MA) ? value : batch.NOMARC_MA;
                    break;
                case Info.Model.Harvest.ReferenceChangeType.MarcNumberNoPrefix:
                    // Example: NOMARC_MA "M0123" gives "0123".
                    value = string.IsNullOrEmpty(batch.NOMARC_MA) ? value : batch.NOMARC_MA.Substring(1);
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Picks the recipient line with the largest QTEPRE_XX, and breaks ties by DESTIN_XX
        /// ascending. Paging to one row fetches only that line. When the batch has no recipient
        /// lines, the result is null, which ReferenceValue.Create turns into spaces.
        /// </summary>
        private async Task< string> GetMajorBatchRecipient(pbplots batch)
        {
            IGrapesBatchRecipientManager recipientManager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();

            var queryParameters = new FindOptions();
            queryParameters.AddCriterion(Criteria.Equals(PbplotdFields.ANNEEV_XX, batch.ANNEEV_XX));
            queryParameters.AddCriterion(Criteria.Equals(PbplotdFields.CODCEN_CN, batch.CODCEN_CN));
            queryParameters.AddCriterion(Criteria.Equals(PbplotdFields.NUMLOT_LO, batch.NUMLOT_LO));
             queryParameters.AddToOrderBy(
                new SortInstruction(PbplotdFields.QTEPRE_XX, true), // descending
                new SortInstruction(PbplotdFields.DESTIN_XX));

            queryParameters.Paging = new PagingOptions
            {
                PageSize = 1,
                CurrentPage = 1
            };

            pbplotd recipient = await recipientManager.GetQuery(dal.Dal, queryParameters).FirstOrDefaultAsync();
            return recipient?.DESTIN_XX;
        }

        #endregion

        #region Marc

        /// <summary>
        /// Unlike the batch entry point, this always filters NOMARC_MA by numbers.
        /// </summary>
        public  async Task CalculateMarcs(string center, IList<string> numbers)
        {
            if (!await IsActive())
            {
                return;
            }

            IMarcManager batchManager = ManagerFactory.GetManager<IMarcManager>();

            var queryParameters = new FindOptions();
            queryParameters.AddCriterion(Criteria.Equals(PpmarcsFields.ANNEEV_XX, Year));
            queryParameters.AddCriterion(Criteria.Equals(PpmarcsFields.CODCEN_CN, center));
            queryParameters.AddCriterion(Criteria.In(PpmarcsFields.NOMARC_MA, numbers));

            IList<ppmarcs> marcsData = await batchManager.GetQuery(dal.Dal, queryParameters).Lock().ToListAsync();
            await CalculateMarcs(marcsData);
        }

        /// <summary>
        /// This mirrors the batch overload, except that the save is awaited through UpdateAllAsync.
        /// </summary>
        internal async Task CalculateMarcs(IList<ppmarcs> marcsData, bool flushData = true)
        {
            if (!await IsActive())
            {
                return;
            }
            var settings =await Settings.Value;

            foreach (ppmarcs marc in marcsData)
            {
                var reference = await CalculateMarcReference(marc, settings);
                marc.REFMAR_MA = reference.ToString(settings);
            }

            if (flushData)
            {
                await ManagerFactory.GetManager<IMarcManager>().UpdateAllAsync(dal.Dal, marcsData);
            }
        }

        private async Task< GrapeBatchMarcReference> CalculateMarcReference(ppmarcs marc, GrapeBatchMarcReferenceInfo settings)
        {
            var reference = new GrapeBatchMarcReference();

            foreach (GrapeBatchMarcReferenceFieldInfo field in settings.Details)
            {
                var value = await GetMarcFieldValue(marc, field);

                reference.Values.Add(ReferenceValue.Create(value, field));
            }
            return reference;
        }


        private async Task< string> GetMarcFieldValue(ppmarcs marc, GrapeBatchMarcReferenceFieldInfo field)
        {
            string value;
            switch (field.FieldName)
            {
                case "CODCEN_CN": // centre
                    value = marc.CODCEN_CN;
                    break;
                case "CODBSC_BC": // code peseur
                    // A pomace has no weigher code of its own, so the code is taken from its
                    // origin batch.
                    value =await GetOriginBatchWeighingMachine(marc);
                    break;
                case "TYPLOM_XX": // code type : première lettre du numéro de marc
                    value = marc.NOMARC_MA.Substring(0, 1); 
                    break;
                case "NUMERO_XX": // numéro du marc
                    value = marc.NOMARC_MA; 
                    break;
                case "NUMSPX_XX": // numéro du marc sans sa première lettre, complété par des zéros
                    value = marc.NOMARC_MA.Substring(1).PadLeft((int)field.Length, '0');
                    break;
                case "DESTIN_XX": // CVI destinatire prépondérant
                    // With a reference batch, the recipient comes from that batch's recipient
                    // lines. Without one, the major recipient stored on the pomace is used.
                    value = string.IsNullOrEmpty(marc.LOTREF_MA) ? marc.MAJDST_MA : await GetMajorMarcRecipient(marc);
                    break;
                case "TYPLIV_LO": // Type livraison
                    value = marc.TYPLIV_LO;
                    break;
                case "CODCOM_CO": // Code commune
                    value = marc.CODCOM_CO; 
                    break;
                case "CODCEP_CE": // Code cépage
                    value = marc.CODCEP_CE; 
                    break;
                case "$": // Compiled code
                    throw new NotSupportedException("Compiled code are not supported");
                default:
                    throw new ArgumentException("Unknown field name " + field.FieldName);
            }
            // Unlike batches, pomaces always carry NOMARC_MA, so the replacement below does not
            // fall back to the field value.
            switch (field.ChangeType)
            {
                case Info.Model.Harvest.ReferenceChangeType.Identical:
                    break;
                case Info.Model.Harvest.ReferenceChangeType.MarcNumber:
                    // For pomaces, MarcNumber and MarcNumberNoPrefix always replace the field value with the pomace
                    // number, or that number without its first character.
                    value = marc.NOMARC_MA;
                    break;
                case Info.Model.Harvest.ReferenceChangeType.MarcNumberNoPrefix:
                    // Example: NOMARC_MA "M0123" gives "0123". This needs NOMARC_MA to have at
                    // least one character.
                    value = marc.NOMARC_MA.Substring(1);
                    break;
                default:
                    break;
            }
            return value;
        }


        /// <summary>
        /// Without LOTREF_MA, this takes the batch linked by NOMARC_MA with the largest CAPACI_LO,
        /// breaking ties by NUMLOT_LO. With LOTREF_MA, it takes that batch directly. When no batch
        /// is found, the result is an empty string, which pads to spaces.
        /// </summary>
        private async Task< string> GetOriginBatchWeighingMachine(ppmarcs marc)
        {
            IGrapesBatchManager grapesBatchManager = ManagerFactory.GetManager<IGrapesBatchManager>();

            var queryParameters = new FindOptions();
            queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, marc.ANNEEV_XX));
            queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, marc.CODCEN_CN));
            if (String.IsNullOrEmpty(marc.LOTREF_MA))
            {
                queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.NOMARC_MA, marc.NOMARC_MA));
                queryParameters.AddToOrderBy(
                    new SortInstruction(PbplotsFields.CAPACI_LO, true), // descending
                    new SortInstruction(PbplotsFields.NUMLOT_LO)
                );
            }
            else
            {
                queryParameters.AddCriterion(Criteria.Equals(PbplotsFields.NUMLOT_LO, marc.LOTREF_MA));
            }

            queryParameters.Paging = new PagingOptions
            {
                PageSize = 1,
                CurrentPage = 1
            };

            var batch =  await grapesBatchManager.GetQuery(dal.Dal, queryParameters).FirstOrDefaultAsync();
            return batch?.CODBSC_BC ?? string.Empty;
        }


        private  async Task< string> GetMajorMarcRecipient(ppmarcs marc)
        {
            if (string.IsNullOrEmpty(marc.LOTREF_MA))
            {
                return marc.MAJDST_MA;
            }
            else
            {
                // Looks up the reference batch by year, centre and LOTREF_MA, then reuses the same
                // recipient ranking as batches.
                var batch =(pbplots) ManagerFactory.GetManager<IGrapesBatchManager>().GetByCode(dal.Dal, new GrapeBatchPk
                {
                    Year = marc.ANNEEV_XX,
                    Center = marc.CODCEN_CN,
                    BatchNumber = marc.LOTREF_MA
                });
                return await GetMajorBatchRecipient(batch);
            }
        }

        #endregion Marc

        #region Settings

        /// <summary>
        /// The composition code from parameters selects one header record, which maps to the
        /// settings and supplies MaxLength. Its detail rows become Details, one per reference
        /// segment.
        /// </summary>
        private async Task< GrapeBatchMarcReferenceInfo> LoadSettings()
        {
            string composition =await  GetCompositionCode();

            // Because this runs inside the Lazy, the exception surfaces on the first calculation,
            // not when the calculator is built.
            if (string.IsNullOrEmpty(composition))
            {
                throw new ArgumentException("Aucune composition de référence lot/marc n'est paramétrée");
            }

            IGrapeBatchMarcReferenceManager settingsManager = ManagerFactory.GetManager<IGrapeBatchMarcReferenceManager>();
            var settingsData =await settingsManager.GetByCode(dal.Dal, new GrapeBatchMarcReferencePk { Code = composition }).GetObjectAsync();

            if (settingsData == null)
            {
                // A composition code with no matching header record also stops the load.
                throw new DataNotFoundException("Cannot load reference settings "+composition);
            }

            GrapeBatchMarcReferenceInfo settings = MapperFacade.Map<preflme, GrapeBatchMarcReferenceInfo>(settingsData);

            IGrapeBatchMarcReferenceFieldsManager detailsManager = ManagerFactory.GetManager<IGrapeBatchMarcReferenceFieldsManager>();
            var queryParameters = new FindOptions();
            queryParameters.AddCriterion(Criteria.Equals(PreflmdFields.CODREF_RL, settingsData.CODREF_RL));
            // NUMTRI_RD fixes the order of the segments in every reference built from these
            // settings.
            queryParameters.AddToOrderBy(new SortInstruction(PreflmdFields.NUMTRI_RD));

           var detailsData =await detailsManager.GetAllAsync(dal.Dal, queryParameters);

            settings.Details = MapperFacade.MapList<preflmd, GrapeBatchMarcReferenceFieldInfo>(detailsData);

            return settings;
        }

        private async Task<string> GetCompositionCode()
        {
            // This is a per-year parameter with an empty default, so an unset parameter leads to
            // the exception in LoadSettings.
            return await ManagerFactory.GetManager<IParameterManager>().ReadStringParameter(dal.Dal, "MARC_REFLOM_COMPO", string.Empty, Year);
        }

        #endregion
    }
}
