/*
 * Derives summary flags on an input/output movement from its cistern compartments: whether a
 * choice sample is filled, whether all analyses are filled, whether the mandatory analyses of a
 * sample type group are filled under the MC specific, and a status that depends on cuvee
 * fractions. UpdateChoice walks the compartments once and calls ComputeCuveeStatus for each, which
 * looks up the split types of the compartment's fractions that have volume. The four results are
 * written onto the movement only after the loop, so a partial pass never leaves mixed values.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.Sample;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.InputOutput
{
    /// <summary>
    /// Class handling update ot choice for movements.
    /// </summary>
    public class ChoiceDestinationHandler
    {
        /// <summary>
        /// Default constrctor.
        /// </summary>
        /// <param name="dal">Data access layer instance.</param>
        public ChoiceDestinationHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }
        /// <summary>
        /// Update choice for movememnt.
        /// </summary>
        /// <param name="movement">Movement to update.</param>
        /// <returns></returns>
        public async Task UpdateChoice(IoMovementInfo movement)
        {
            // With no compartments, or with the feature inactive, the four movement flags keep
            // whatever values they already had.
            if (movement.CisternCompartments == null || movement.CisternCompartments.Count == 0) { return; }
            if (!await IsActive()) { return; }
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            var parameters = new ParametersHelper(dal.Dal);
            // When this MVT_TOPANA/01 parameter is true (the default argument is false), the
            // mandatory analysis check below runs for every compartment, not only for those whose
            // fractions are all of a cuvee type.
            bool useAllSplitTypes = await parameters.GetBoolParameter("MVT_TOPANA", "01", false);
            bool choice = false;
            // choice and withCuvees start false and can only become true, and withSamplesMc starts
            // true and can only become false; allSamples starts true but, under some specifics,
            // can become true again after being cleared.
            bool allSamples = true;
            bool withSamplesMc = true;
            bool withCuvees = false;
            var operationHelper = new OperationHelper(dal);
            var analysisHandler = new SampleGroupHandler(dal) { Details = true };
            foreach (var compartment in movement.CisternCompartments)
            {
                // Cuvee status is computed before the analysis null check, so a compartment
                // without analyses still counts toward withCuvees.
                var status = await ComputeCuveeStatus(compartment);
                if (status.Cuvees)
                {
                    withCuvees = true;
                }
                if (compartment.Analysis == null)
                {
                    // A compartment with no analysis list fails the all-samples test and skips the
                    // choice and mandatory checks.
                    allSamples = false;
                    continue;
                }
                if (compartment.Analysis.Any(a => a.SampleCode.Equals(ChoiceSampleCode) && !string.IsNullOrEmpty(a.SampleValue)))
                {
                    choice = true;
                }
                // Without the MC, RALVATIX or VCP specifics the flag is re-evaluated only while it
                // is still true, so one incomplete compartment keeps it false. With any of them it
                // is recomputed for each compartment that has analyses, so the last such
                // compartment decides. Example: an incomplete compartment followed by a complete
                // one gives false normally and true with VCP.
                if (allSamples || modules.HasSpecific("MC", "RALVATIX", "VCP"))
                {
                    // True here means every sample value of this compartment is filled.
                    allSamples = !compartment.Analysis.Any(a => string.IsNullOrEmpty(a.SampleValue));
                }
                // Once withSamplesMc is false, the group lookup is skipped for the remaining
                // compartments.
                if (modules.HasSpecific("MC") && withSamplesMc)
                {
                    if (useAllSplitTypes || status.AllCuvees)
                    {
                        // The group code comes from the OXX/CODANA_AG parameter of the
                        // compartment's operation. Every mandatory analysis type in that group
                        // must have a filled value in the compartment, and the first one missing
                        // clears withSamplesMc.
                        var group = await operationHelper.GetStringParameter(compartment.Operation, "OXX", "CODANA_AG");
                        var key = new SampleTypeGroupKey { Code = group };
                        var sampleTypes = await analysisHandler.GetByCode(key);
                        foreach (var sampleType in sampleTypes.AnalysisTypes.Where(tp => tp.Constraints.Mandatory))
                        {
                            if (!compartment.Analysis.Any(a => a.SampleCode.Equals(sampleType.Code) && !string.IsNullOrEmpty(a.SampleValue)))
                            {
                                withSamplesMc = false;
                                break;
                            }
                        }
                    }
                }
            }
            movement.CompleteChoice = choice;
            movement.WithAnalysis = allSamples;
            movement.WithAnalysisMc = withSamplesMc;
            // TaillesStatus is "T" when no compartment has a cuvee-type fraction and empty when at
            // least one does.
            movement.TaillesStatus = withCuvees? string.Empty : "T";
        }
        /// <summary>
        /// Test if feature is active.
        /// </summary>
        /// <returns>True if feature is active, false otherwise.</returns>
        public async Task<bool> IsActive()
        {
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            // At least one of the two interface modules must be enabled, and the ALDEREN or PJ
            // specifics turn the feature off even then.
            if (!modules.Modules.InterfacesChoice && !modules.Modules.WinescanFossInterfaces) { return false; }
            if (modules.HasSpecific("ALDEREN", "PJ")) { return false; }
            return true;
        }
        /// <summary>
        /// Returns (false, false) when the composition is missing or no fraction has a volume above
        /// zero. Otherwise it fetches the distinct fraction types as split types: Cuvees is true
        /// when any of them has REGTFR_FT "C", and AllCuvees is true only when exactly one type
        /// comes back and it is "C". Example: types with regimes C and X give (true, false), and
        /// two fractions of one C type give (true, true).
        /// </summary>
        private async Task<(bool Cuvees, bool AllCuvees)> ComputeCuveeStatus(IoMovementCisternCompartmentInfo compartment)
        {
            if (compartment.Composition == null) { return (false, false); }
            var splitTypes = new List<string>();
            splitTypes.AddRange(compartment.Composition.Where(c => c.Volume > 0.0m).Select(c => c.FractionType).Distinct());
            if (splitTypes.Count == 0) { return (false, false); }
            var options = new FindOptions();
            options.AddCriterion(Criteria.In(FractypFields.CODTFR_FT, splitTypes));
            var manager = ManagerFactory.GetManager<ISplitTypeManager>();
            var types = await manager.GetAllAsync(dal.Dal, options);
            var cuveesExists = types.Any(f => f.REGTFR_FT.Equals("C"));
            var allCuvees = types.Count == 1 && types[0].REGTFR_FT.Equals("C");
            return (cuveesExists, allCuvees);
        }

        /// <summary>
        /// An analysis with this sample code and a non-empty value makes CompleteChoice true.
        /// </summary>
        private static string ChoiceSampleCode = "CDEST";

        private IDalCuverie dal;
    }
}
