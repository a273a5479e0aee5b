/*
 * Runs the stored script formulas of a sample group against samples. Init must be awaited once to
 * load the group's formulas and register their code in a ScriptHandler. Each Compute call then
 * runs the registered scripts with the sample and the data access object as arguments. When the
 * group has no usable formula, the handler stays null and Compute does nothing.
 */
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Tools.Scripting;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    /// <summary>
    /// Holds the arguments handed to each script: the base arguments plus the sample being
    /// computed.
    /// </summary>
    public class SampleFormulaArguments : BasicScriptArguments
    {
        public required SampleInfo Sample { get; init; }
    }

    public class SampleFormulaCalculator
    {
        private readonly IDalCuverie dal;
        private readonly SampleGroupInfo sampleGroup;
        private ScriptHandler<SampleFormulaArguments>? handler;

        public SampleFormulaCalculator(IDalCuverie dal, SampleGroupInfo sampleGroup)
        {
            this.dal = dal;
            this.sampleGroup = sampleGroup;
        }

        public async Task Init() 
        {
            var formulas = await GetFormulas();
            if (formulas == null || formulas.Count == 0)
            {
                return;
            }

            // Registering the managers, the models and the SampleInfo namespace lets the scripts
            // refer to those types.
            this.handler = new ScriptHandler<SampleFormulaArguments>()
                .WithManagers()
                .WithModels()
                .AddImports(typeof(SampleInfo).Namespace!);
                
            foreach(var formula in formulas)
            {
                // Each script is registered under its formula code with its stored code text.
                this.handler.AddCode(formula.CODFOR_FO, formula.NETCOD_FO);
            }
        }

        public async Task Compute(SampleInfo sample)
        {
            if (this.handler == null)
            {
                return;
            }

            // A fresh arguments object is built for each call, so the scripts see only the sample
            // passed here.
            var arguments = new SampleFormulaArguments() { Dal = this.dal, Sample = sample };
            await this.handler.ExecuteAll(arguments);
        }

        private async Task<IList<anaform>> GetFormulas()
        {
            if (sampleGroup.Formulas == null || sampleGroup.Formulas.Count == 0)
            {
                return [];
            }

            // Formulas whose code text is empty are excluded here, so they are never registered.
            var formulas = await ManagerFactory
                .GetManager<ISampleFormulaManager>()
                .GetQuery(dal.Dal)
                .Where(x => sampleGroup.Formulas.Contains(x.CODFOR_FO))
                .Where(x => !string.IsNullOrEmpty(x.NETCOD_FO))
                .ToListAsync();

            // The result follows the order of the group's formula list rather than the query
            // order: a list ["F2","F1"] yields F2 then F1. Codes with no stored formula are
            // skipped.
            IList<anaform> result = new List<anaform>();
            foreach(var code in sampleGroup.Formulas)
            {
                var obj = formulas.FirstOrDefault(x => x.CODFOR_FO.Equals(code));
                if (obj != null)
                {
                    result.Add(obj);
                }
            }

            return result;
        }
    }
}
