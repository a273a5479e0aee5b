/*
 * Checks a SurfaceInfo before it is saved and adds each problem as a ValidationFailure to the
 * shared ValidationResult, so one run reports every problem it finds. DoValidation loads the
 * surface settings first. It then runs required, range and database-existence checks field by
 * field and hands the more involved rules to the private Check methods in a fixed order.
 * CheckSharingMode stores the sharing-mode and property-type rows it finds in a memento that
 * exists for one call. CheckDataModifications then reads that memento to decide which fields an
 * update may change compared with the previous object passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Products;
using CalreRex.Info.Model.Surfaces;
using Id.Base.Info.Model.Base;
using Id.Common;
using Id.Common.Condition;
using Id.Common.Introspection;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Surfaces
{
    /// <summary>
    /// Validateur pour SurfaceInfo
    /// </summary>
    public class SurfaceValidator : AbstractAsyncValidator<SurfaceInfo>
    {
        /// <summary>
        /// Data access used by the settings loader and by every lookup and existence check through
        /// its Dal member.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Parameter values read at the start of each DoValidation; they switch the planting-date
        /// and external-reference rules on or off.
        /// </summary>
        private CheckSurfaceSettings settings;
        /// <summary>
        /// Per-call state shared between CheckSharingMode, which fills it, and
        /// CheckDataModifications, which reads it; it is created at the start of DoValidation and
        /// cleared at the end.
        /// </summary>
        private ValidationMemento memento;
        /// <summary>
        /// Stored copy of the surface before the edit; null means a creation, and then
        /// CheckDataModifications compares nothing.
        /// </summary>
        private SurfaceInfo previousObject;

        /// <summary>
        /// Use for a new surface: with no previous object, the change rules are skipped.
        /// </summary>
        public SurfaceValidator(IDalApports dal) : this(dal, null)
        {
        }

        /// <summary>
        /// Use for an update: previousObject is the baseline that CheckDataModifications compares
        /// the edited object against.
        /// </summary>
        public SurfaceValidator(IDalApports dal, SurfaceInfo previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;

            // The settings object is built here but filled only when Load is awaited inside
            // DoValidation.
            settings = new CheckSurfaceSettings(dal);
        }

        /// <summary>
        /// Checks run in sequence and add failures without returning early, so one bad field does
        /// not hide failures on later fields. The order matters: CheckHarvester and
        /// CheckSharingMode must run before CheckDataModifications, because the latter reads the
        /// memento that CheckSharingMode fills.
        /// </summary>
        protected override async Task DoValidation(SurfaceInfo obj, ValidationResult result, System.Threading.CancellationToken cancellationToken = default)
        {
            // A fresh memento for each run, so rows found on an earlier object cannot leak into
            // this one's change checks.
            memento = new ValidationMemento();
            // Must complete before CheckPlantation and CheckExternalReferences, which read the
            // loaded flags and labels.
            await settings.Load();

            // Informations de base
            Validation.Check(result, Conditions.IsRequired<string>(), obj.Year, "Year", "L'année est obligatoire");

            Validation.Check(result, Conditions.IsRequired<string>(), obj.Company, "Company", "La société est obligatoire");

            if (true)
            {
                // The existence check looks up the company table by primary key, built here from
                // the entered code.
                var primaryKey = new CompanyPk { Code = obj.Company };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<psociet>(dal.Dal), primaryKey,
                    "Company", "La société n'existe pas");
            }

            // The harvester is checked before the sharing mode so that CheckSharingThird can
            // compare the sharing third with it.
            CheckHarvester(obj, result);

            // Both areas must be strictly positive: 0.0 fails here, while the harvested and
            // external areas below accept 0.0.
            Validation.Check(result, Conditions.IsGreaterThan(0.0), obj.TotalArea, "TotalArea", "La surface est invalide");

            Validation.Check(result, Conditions.IsGreaterThan(0.0), obj.PartArea, "PartArea", "La surface corrigée est invalide");

            Validation.Check(result, Conditions.IsGreaterOrEqualTo(0.0), obj.HarvestArea, "HarvestArea", "La surface exploitée est invalide");

            Validation.Check(result, Conditions.IsGreaterOrEqualTo(0.0), obj.ExternalArea, "ExternalArea", "La surface externe est invalide");

            // Besides adding failures, this call fills the memento that CheckDataModifications
            // relies on.
            CheckSharingMode(obj, result);

            Validation.Check(result, Conditions.IsRequired<string>(), obj.Town, "Town", "La commune est obligatoire");

            if (true)
            {
                var primaryKey = new TownPk { Code = obj.Town };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<pcommun>(dal.Dal), primaryKey,
                    "Town", "La commune n'existe pas");
            }

            Validation.Check(result, Conditions.IsRequired<string>(), obj.GrapeVariety, "GrapeVariety", "Le cépage est obligatoire");

            if (true)
            {
                var primaryKey = new GrapeVarietyPk { Code = obj.GrapeVariety };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<pcepage>(dal.Dal), primaryKey,
                    "GrapeVariety", "Le cépage n'existe pas");
            }

            Validation.Check(result, Conditions.IsRequired<string>(), obj.OfficialProduct, "OfficialProduct", "Le produit de référence est obligatoire");

            if (true)
            {
                var primaryKey = new ProductPk { Code = obj.OfficialProduct };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<pprorec>(dal.Dal), primaryKey,
                    "OfficialProduct", "Le produit de référence n'existe pas");
            }

            Validation.Check(result, Conditions.IsRequired<string>(), obj.HarvestProduct, "HarvestProduct", "Le produit de récolte est obligatoire");

            if (true)
            {
                var primaryKey = new ProductPk { Code = obj.HarvestProduct };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<pprorec>(dal.Dal), primaryKey,
                    "HarvestProduct", "Le produit de récolte n'existe pas");
            }

            // StrictMode is set before both calls. Each product is checked against the same town
            // and grape variety, and the returned results are merged into the main result.
            ClaimHelper helper = new ClaimHelper(dal) { StrictMode = true };
            result.Merge(await helper.CheckProductClaim(obj.OfficialProduct, obj.Town, obj.GrapeVariety));

            result.Merge(await helper.CheckProductClaim(obj.HarvestProduct, obj.Town, obj.GrapeVariety));

            Validation.Check(result, Conditions.IsRequired<string>(), obj.CommitmentRule, "CommitmentRule", "La règle d'engagement est obligatoire");

            if (true)
            {
                var primaryKey = new CommitmentRulePk { Code = obj.CommitmentRule };

                await Validation.CheckAsync(result,
                    new DataExistsCondition<prglene>(dal.Dal), primaryKey,
                    "CommitmentRule", "La règle d'engagement n'existe pas");
            }

            // CheckPlantation uses settings.WithPlantingDate, so it depends on the Load call at
            // the start.
            CheckPlantation(obj, result);

            await CheckCustomData(obj, result);

            // Runs after the settings are loaded, since it depends on the external-reference
            // parameters.
            CheckExternalReferences(obj, result);

            // Last check, because it needs the memento filled by CheckSharingMode earlier in this
            // call.
            CheckDataModifications(obj, result);

            // Releases the rows held for this call; the memento is only meaningful during one
            // DoValidation.
            memento = null;
        }

        /// <summary>
        /// Adds a required failure for an empty code. For a non-empty code it looks up the third
        /// and reports, on the same Harvester field, whether it is unknown, whether its TIELIV_TI
        /// flag is false and whether its ACTIVE_XX flag is false.
        /// </summary>
        private void CheckHarvester(SurfaceInfo obj, ValidationResult result)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), obj.Harvester, "Harvester", "Le livreur est obligatoire");

            if (!string.IsNullOrEmpty(obj.Harvester))
            {
                ptiersp third = ManagerFactory.GetManager<IThirdManager>().GetByCode(dal.Dal, new ThirdPk { Code = obj.Harvester });

                if (third == null)
                {
                    result.AddFailure(new ValidationFailure("Harvester", obj.Harvester, $"Le livreur {obj.Harvester} n'existe pas"));
                    // An unknown third has no flags to test, so the method stops after the one
                    // failure.
                    return;
                }

                if (!third.TIELIV_TI) // Livreur
                {
                    result.AddFailure(new ValidationFailure("Harvester", obj.Harvester, $"Le tiers {obj.Harvester} n'est pas un livreur"));
                }

                if (!third.ACTIVE_XX)
                {
                    result.AddFailure(new ValidationFailure("Harvester", obj.Harvester, $"Le tiers {obj.Harvester} doit être actif"));
                }
            }
        }

        /// <summary>
        /// Validates Exploitation.SharingMode and loads its property type. Property types 2 and 3
        /// also require a valid sharing third. A property type with EXPMET_FV false rejects the
        /// mode. The rows it finds are stored in the memento for the later change checks.
        /// </summary>
        private void CheckSharingMode(SurfaceInfo obj, ValidationResult result)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), obj.Exploitation.SharingMode, "Exploitation.SharingMode", "Le mode d'exploitation est obligatoire");

            if (!string.IsNullOrEmpty(obj.Exploitation.SharingMode))
            {
                // The sharing-mode row is read through the manager factory, not through an
                // existence condition, because its fields are needed below.
                pmexplo sharingMode = ManagerFactory.GetManager<ISharingModeManager>().GetByCode(dal.Dal, new SharingModePk { Code = obj.Exploitation.SharingMode });

                if (sharingMode == null)
                {
                    result.AddFailure(new ValidationFailure("Exploitation.SharingMode", obj.Exploitation.SharingMode, $"Le mode d'exploitation {obj.Exploitation.SharingMode} n'existe pas"));
                    return;
                }

                // Saved before the property-type checks, so the memento has the sharing mode even
                // if those checks add failures.
                memento.SharingMode = sharingMode;

                // The property type is found through the sharing mode's CODFVA_FV code, not
                // through any field of the surface.
                pfairev propertyType = ManagerFactory.GetManager<IPropertyTypeManager>().GetByCode(dal.Dal, new PropertyTypePk { Code = sharingMode.CODFVA_FV });

                if (propertyType.TYPPTG_FV == 2 || propertyType.TYPPTG_FV == 3) // Bailleurs Multiples ou Metayer
                {
                    CheckSharingThird(obj, result);
                }

                // The rejection is added, but execution continues and the property type is still
                // stored below.
                if (!propertyType.EXPMET_FV)
                {
                    result.AddFailure(new ValidationFailure("Exploitation.SharingMode", obj.Exploitation.SharingMode, $"La surface ne peut être créée avec le mode {obj.Exploitation.SharingMode}. Il faut créer la part métayer"));
                }

                // Set last: CheckDataModifications returns at once when PropertyType is null, so
                // an empty or unknown sharing mode turns off the change checks.
                memento.PropertyType = propertyType;
            }
        }

        /// <summary>
        /// Runs only for property types 2 and 3. It applies the same existence, TIELIV_TI and
        /// ACTIVE_XX rules as CheckHarvester, reported on Exploitation.SharingThird, and also
        /// requires the sharing third to differ from the harvester.
        /// </summary>
        private void CheckSharingThird(SurfaceInfo obj, ValidationResult result)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), obj.Exploitation.SharingThird, "Exploitation.SharingThird", "Le tiers de partage est obligatoire");

            if (!string.IsNullOrEmpty(obj.Exploitation.SharingThird))
            {
                // Relies on obj.Harvester as entered: the two fields are compared directly,
                // whether or not the harvester itself passed its checks.
                Validation.Check(result, Conditions.IsDifferent(obj.Harvester), obj.Exploitation.SharingThird, "Exploitation.SharingThird", "Le tiers de partage et le livreur doivent être différents");

                ptiersp third = ManagerFactory.GetManager<IThirdManager>().GetByCode(dal.Dal, new ThirdPk { Code = obj.Exploitation.SharingThird });

                if (third == null)
                {
                    result.AddFailure(new ValidationFailure("Exploitation.SharingThird", obj.Exploitation.SharingThird, $"Le tiers de partage {obj.Exploitation.SharingThird} n'existe pas"));
                    // With no row to inspect, the flag checks below are skipped.
                    return;
                }

                if (!third.TIELIV_TI) // Livreur
                {
                    result.AddFailure(new ValidationFailure("Exploitation.SharingThird", obj.Exploitation.SharingThird, $"Le tiers de partage {obj.Exploitation.SharingThird} n'est pas un livreur"));
                }

                if (!third.ACTIVE_XX)
                {
                    result.AddFailure(new ValidationFailure("Exploitation.SharingThird", obj.Exploitation.SharingThird, $"Le tiers de partage {obj.Exploitation.SharingThird} doit être actif"));
                }
            }
        }

        /// <summary>
        /// Validates the planting block against the surface's year, using the vine type to choose
        /// the rules. Young and production vines need a leaves count consistent with the planting
        /// date and with the production threshold, and no grubbing date. Grubbed vines need a
        /// grubbing date not earlier than the planting date.
        /// </summary>
        private void CheckPlantation(SurfaceInfo obj, ValidationResult result)
        {
            // Planting checks need a numeric year. An empty year is already reported by the
            // required check at the start, and a non-numeric year is reported here.
            if (!int.TryParse(obj.Year, out int year))
            {
                if (!string.IsNullOrEmpty(obj.Year))
                {
                    result.AddFailure(new ValidationFailure("Year", obj.Year, "L'année est invalide"));
                }
                return;
            }

            // The helper is tied to the parsed year, for example 2023 from "2023", and both leaf
            // calculations below depend on it.
            var helper = new PlantingHelper(year);

            // Types other than the three listed fall into default and get no planting checks.
            switch (obj.Planting.Type)
            {
                case VineType.YoungVine:
                case VineType.Production:
                    if (obj.Planting.PlantingDate == null || obj.Planting.PlantingDate == null)
                    {
                        if (settings.WithPlantingDate)
                        {
                            result.AddFailure(new ValidationFailure("Planting.PlantingDate", obj.Planting.PlantingDate, $"La date de plantation est obligatoire"));
                        }
                    }
                    else if (settings.WithPlantingDate)
                    {
                        // Only when the planting-date setting is on and a date is present: the
                        // entered count must equal the count computed from the date and the
                        // harvest product.
                        int count = helper.GetLeavesCount(obj.Planting.PlantingDate.Value, obj.HarvestProduct);
                        Validation.Check(result, Conditions.IsEqualTo(count), (int)obj.Planting.LeavesCount, "Planting.LeavesCount", $"Le nombre de feuilles est incohérent avec la date de plantation");
                    }

                    // A young or production vine must not carry a grubbing date.
                    if (obj.Planting.GrubbingDate != null)
                    {
                        if (obj.Planting.GrubbingDate != null)
                        {
                            result.AddFailure(new ValidationFailure("Planting.GrubbingDate", obj.Planting.GrubbingDate, $"La date d'arrachage ne doit pas être spécifiée"));
                        }
                    }

                    // LeavesCount is a ushort, so the zero bound is cast to match; the comparisons
                    // below cast the count to int to match the helper's int results.
                    Validation.Check(result, Conditions.IsGreaterThan((ushort)0), obj.Planting.LeavesCount, "Planting.LeavesCount", $"Le nombre de feuilles est invalide");

                    // The threshold splits the two types. If it were 3, a young vine with 2 leaves
                    // passes and one with 3 fails, while a production vine needs 3 or more.
                    int limitCount = helper.GetProductionLeavesCount(obj.HarvestProduct);

                    {
                        if (obj.Planting.Type == VineType.YoungVine)
                        {
                            Validation.Check(result, Conditions.IsLessThan(limitCount), (int)obj.Planting.LeavesCount, "Planting.LeavesCount", $"Le nombre de feuilles ne correspond pas à une jeune vigne");
                        }

                        if (obj.Planting.Type == VineType.Production)
                        {
                            Validation.Check(result, Conditions.IsGreaterOrEqualTo(limitCount), (int)obj.Planting.LeavesCount, "Planting.LeavesCount", $"Le nombre de feuilles ne correspond pas à une vigne en production");
                        }
                    }

                    break;

                // For a grubbed vine the leaves count and the planting-date setting are not
                // checked.
                case VineType.Grubbed:

                    if (obj.Planting.GrubbingDate == null || obj.Planting.GrubbingDate == null)
                    {
                        result.AddFailure(new ValidationFailure("Planting.GrubbingDate", obj.Planting.GrubbingDate, $"La date d'arrachage est obligatoire"));
                    }

                    if (obj.Planting.PlantingDate != null && obj.Planting.GrubbingDate != null)
                    {
                        // The comparison is strict, so a grubbing date equal to the planting date
                        // is accepted.
                        if (obj.Planting.PlantingDate > obj.Planting.GrubbingDate)
                        {
                            result.AddFailure(new ValidationFailure("Planting.GrubbingDate", obj.Planting.GrubbingDate, $"La date d'arrachage doit être supérieure à la date de plantation"));
                        }
                    }

                    break;

                // No rule applies to other vine types.
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the active custom-data definition for surfaces and walks its slots, reading each
        /// value from the SurfaceInfo property CustomDataN by reflection. An empty value is
        /// reported only when the slot is both active and mandatory.
        /// </summary>
        private async Task CheckCustomData(SurfaceInfo obj, ValidationResult result)
        {
            ApportsCustomDataHandler handler = new ApportsCustomDataHandler(dal.Dal);
            // The definition is read from the database on each validation.
            CustomDataInfo definition = await handler.GetCustomDataDefinition(ApportsCustomDataKind.Surfaces, true);
            IntrospectionHelper introspectionHelper = IntrospectionHelper.GetIntrospectionHelper(typeof(SurfaceInfo));

            // Parameters is indexed from 0 up to MaxCount - 1, so it must hold at least MaxCount
            // entries.
            for (int index = 0; index < definition.Definition.MaxCount; index++)
            {
                CustomDataParameter parameter = definition.Parameters[index];
                if (parameter.ActiveCustomData)
                {
                    // Slots are numbered from 1 in the property names: index 0 reads CustomData1
                    // and index 4 reads CustomData5.
                    string fieldName = $"CustomData{index + 1}";
                    string value = (string)introspectionHelper.Get(obj, fieldName);

                    if (parameter.Rules.Mandatory)
                    {
                        Check(result, Conditions.IsRequired<string>(), value, fieldName, $"La donnée '{parameter.Labels.Singular}' est obligatoire");
                    }
                }
            }
        }

        /// <summary>
        /// Requires ExternalReference1 only when external references are enabled and
        /// SURF_CTRL_REFEXT holds something other than its default "AU". The failure message uses
        /// the configured label, "Référence externe" by default.
        /// </summary>
        private void CheckExternalReferences(SurfaceInfo obj, ValidationResult result)
        {
            if (settings.WithExternalReference)
            {
                // Si la Référence externe 1 est obligatoire
                if (!(settings.ExternalReferenceCheckType.Equals("AU")))
                {
                    if (string.IsNullOrEmpty(obj.ExternalReference1))
                    {
                        result.AddFailure(new ValidationFailure("ExternalReference1", obj.ExternalReference1, $"La donnée {settings.ExternalReference1Label} est obligatoire"));
                    }
                }
            }
        }

        /// <summary>
        /// Applies only to updates whose sharing mode was resolved to a property type. Sharing mode
        /// "M" blocks changes to the basic fields, and to the harvest fields only while the surface
        /// is in weighing. Any other mode allows changes only to the fields returned by
        /// GetAuthorizedBailleurPropertiesChange.
        /// </summary>
        private void CheckDataModifications(SurfaceInfo obj, ValidationResult result)
        {
            // Return if no existing object for update, this is creation case
            if (previousObject == null)
            {
                return;
            }

            // A null PropertyType means CheckSharingMode stopped early. When it is set,
            // SharingMode was set before it, so the TYPLIG_MX read below has a row to work on.
            if (memento.PropertyType == null)
            {
                return;
            }

            // MANUEL
            if (memento.SharingMode.TYPLIG_MX.Equals("M"))
            {
                // Check basic informations
                if (BasicInformationsChanged(obj, previousObject))
                {
                    result.AddFailure(new ValidationFailure("object", obj, $"Les caractéristiques de base de la surface ne peuvent pas être modifées"));
                }

                // The weighing lookup runs only in this branch, and HarvestInformationsChanged is
                // evaluated only when IsInWeighing returns true.
                SurfaceHelper helper = new SurfaceHelper(dal);
                // Check harvest informations
                if (helper.IsInWeighing(obj) && HarvestInformationsChanged(obj, previousObject))
                {
                    result.AddFailure(new ValidationFailure("object", obj, $"Les caractéristiques de la surface ne peuvent pas être modifées, elle a été utilisée en pesée"));
                }
            }
            else
            {
                // Every reflected field outside this list is compared, so a new SurfaceInfo field
                // becomes locked in this mode unless it is added to the list.
                IList<string> fieldNames = GetAuthorizedBailleurPropertiesChange();
                IntrospectionHelper helper = IntrospectionHelper.GetIntrospectionHelper(typeof(SurfaceInfo));

                foreach (string s in helper.GetFieldNames())
                {
                    // Authorized change on Bailleur Part
                    if (fieldNames.Contains(s))
                    {
                        continue;
                    }

                    // Object.Equals handles a null on either side. Each differing field adds its
                    // own failure, so several edits produce several failures.
                    if (!Object.Equals(helper.Get(obj, s), helper.Get(previousObject, s)))
                    {
                        // Unauthorized change detected
                        result.AddFailure(new ValidationFailure(s, helper.Get(obj, s), $"Cette donnée ne peut pas être modifiée sur une part bailleur"));
                    }
                }
            }
        }
        /// <summary>
        /// Builds a new list of the eight names on each call. nameof keeps the entries in step if
        /// those properties are renamed.
        /// </summary>
        private IList<string> GetAuthorizedBailleurPropertiesChange()
        {
            var fieldNames = new List<string>();

            fieldNames.Add(nameof(SurfaceInfo.AdditionalQuantity1));
            fieldNames.Add(nameof(SurfaceInfo.AdditionalQuantity2));
            fieldNames.Add(nameof(SurfaceInfo.AdditionalQuantity3));
            fieldNames.Add(nameof(SurfaceInfo.AdditionalQuantity4));
            fieldNames.Add(nameof(SurfaceInfo.AdditionalQuantity5));
            fieldNames.Add(nameof(SurfaceInfo.ExternalReference1));
            fieldNames.Add(nameof(SurfaceInfo.ExternalReference2));
            fieldNames.Add(nameof(SurfaceInfo.IgnoreInShareCapital));

            return fieldNames;
        }

        /// <summary>
        /// Returns true at the first difference among Year, Harvester and Company. Instance Equals
        /// is called on obj's values, so those three must be non-null when this runs.
        /// </summary>
        private bool BasicInformationsChanged(SurfaceInfo obj, SurfaceInfo existing)
        {
            // A missing baseline is treated as a change.
            if (existing == null)
            {
                return true;
            }

            // Comparison is ordinal and case-sensitive, so "2023" and "2023 " count as different.
            if (!(obj.Year.Equals(existing.Year)))
            {
                return true;
            }

            if (!(obj.Harvester.Equals(existing.Harvester)))
            {
                return true;
            }

            if (!(obj.Company.Equals(existing.Company)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first difference among the harvest product, town, grape variety,
        /// commitment rule, sharing mode, sharing third and the planting count, date and type. All
        /// fields except the sharing third use instance Equals on obj's value, so those must be
        /// non-null.
        /// </summary>
        private bool HarvestInformationsChanged(SurfaceInfo obj, SurfaceInfo existing)
        {
            if (!(obj.HarvestProduct.Equals(existing.HarvestProduct)))
            {
                return true;
            }

            if (!(obj.Town.Equals(existing.Town)))
            {
                return true;
            }

            if (!(obj.GrapeVariety.Equals(existing.GrapeVariety)))
            {
                return true;
            }

            if (!(obj.CommitmentRule.Equals(existing.CommitmentRule)))
            {
                return true;
            }

            if (!(obj.Exploitation.SharingMode.Equals(existing.Exploitation.SharingMode)))
            {
                return true;
            }

            // The static string.Equals used here accepts null on either side, so a sharing third
            // can be empty on one version without an exception.
            if (!string.Equals(obj.Exploitation.SharingThird, existing.Exploitation.SharingThird))
            {
                return true;
            }

            if (!(obj.Planting.LeavesCount.Equals(existing.Planting.LeavesCount)))
            {
                return true;
            }

            if (!(obj.Planting.PlantingDate.Equals(existing.Planting.PlantingDate)))
            {
                return true;
            }

            if (!(obj.Planting.Type.Equals(existing.Planting.Type)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loader for business settings required for analyse
        /// </summary>
        internal class CheckSurfaceSettings
        {
            /// <summary>
            /// Wrapper whose Dal member is passed to each parameter read.
            /// </summary>
            IDalWrapper dal;
            /// <summary>
            /// Guard checked at the start of Load; the constructor sets it to false.
            /// </summary>
            bool isLoaded;

            /// <summary>
            /// Info Parameter : SURF_GERE_DTEPLAN
            /// </summary>
            public bool WithPlantingDate { get; private set; }

            /// <summary>
            /// Info Parameter : SURF_GERE_REFEXT
            /// </summary>
            public bool WithExternalReference { get; private set; }

            /// <summary>
            /// Info Parameter : SURF_LIBL_REFEXT
            /// </summary>
            public string ExternalReference1Label { get; private set; }

            /// <summary>
            /// Info Parameter : SURF_LIBL_REFEX2
            /// </summary>
            public string ExternalReference2Label { get; private set; }

            /// <summary>
            /// Info Parameter : SURF_CTRL_REFEXT
            /// </summary>
            public string ExternalReferenceCheckType { get; private set; }

            /// <summary>
            /// Constructor
            /// </summary>
            public CheckSurfaceSettings(IDalWrapper dal)
            {
                // Only stores the wrapper; the properties keep their default values until Load
                // completes.
                this.dal = dal;
                this.isLoaded = false;
            }

            /// <summary>
            /// Load settings values from database
            /// </summary>
            public async Task Load()
            {
                // When the flag is true, the properties keep their current values and no parameter
                // is read.
                if (isLoaded)
                {
                    return;
                }

                // Paramètres issus de la configuration générale : Surfaces/Données métiers 1
                IParameterManager parameterManager = ManagerFactory.GetManager<IParameterManager>();
                // The second argument is the value used for an unset parameter: planting dates and
                // external references default to enabled, the first label to "Référence externe",
                // the second label to null and the check type to "AU".
                WithPlantingDate = (await parameterManager.ReadBoolParameter(dal.Dal, "SURF_GERE_DTEPLAN", true));
                WithExternalReference = (await parameterManager.ReadBoolParameter(dal.Dal, "SURF_GERE_REFEXT", true));
                ExternalReference1Label = (await parameterManager.ReadStringParameter(dal.Dal, "SURF_LIBL_REFEXT", "Référence externe"));
                ExternalReference2Label = (await parameterManager.ReadStringParameter(dal.Dal, "SURF_LIBL_REFEX2", null));
                ExternalReferenceCheckType = (await parameterManager.ReadStringParameter(dal.Dal, "SURF_CTRL_REFEXT", "AU"));
            }
        }

        /// <summary>
        /// Holds the rows found by CheckSharingMode during one DoValidation so that
        /// CheckDataModifications does not have to look them up again.
        /// </summary>
        private class ValidationMemento
        {
            public pmexplo SharingMode { get; internal set; }

            public pfairev PropertyType { get; internal set; }
        }
    }
}
