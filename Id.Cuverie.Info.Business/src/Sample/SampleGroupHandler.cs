/*
 * Reads sample groups through BasicDataReader and completes each loaded group with extra data.
 * Traceability settings are always attached. The sample types behind the group's analysis
 * definitions are attached only when Details is set, and PopulateWithSampleTypes can also be
 * called directly. Each enrichment fetches the rows for the whole list in one query and then hands
 * them out to the groups.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleGroupHandler : BasicDataReader<SampleGroupInfo, anagrp, uint>
    {
        /// <summary>
        /// When true, CompleteObjects also loads the sample types of each group.
        /// </summary>
        public bool Details { get; set; }

        public SampleGroupHandler(IDalCuverie dal) : base(dal)
        {
        }

        protected async override Task CompleteObjects(IList<SampleGroupInfo> result, CancellationToken cancellationToken = default)
        {
            await LoadAdditionalInformations(result);
            if (this.Details)
            {
                await PopulateWithSampleTypes(result);
            }
        }

        private async Task LoadAdditionalInformations(IList<SampleGroupInfo> result)
        {
            // Groups are keyed by Code, and ToDictionary throws if two groups share a code. The
            // query is limited to these keys, so each returned setting finds its group.
            var map = result.ToDictionary(x => x.Code, x => x);
            var options = new FindOptions().Where(Criteria.In(AnatraFields.CODANA_AG, map.Keys));
            var traceabilities = await ManagerFactory
                .GetManager<ISampleGroupTraceabilitySettingsManager>()
                .GetAllAsync(this.dal.Dal, options);
            var mapper = new MapperFactory().GetMapper<anatra, TraceabilitySettings>(true);
            foreach (var item in traceabilities)
            {
                // A group with no traceability row keeps whatever Traceability it already had.
                map[item.CODANA_AG].Traceability = mapper.Transform(item);
            }
        }

        public async Task PopulateWithSampleTypes(IList<SampleGroupInfo> groups)
        {
            // Codes from all groups are gathered for a single query, and the same code may appear
            // more than once.
            IList<string> analysis = new List<string>();
            foreach (var obj in groups)
            {
                foreach(var item in obj.AnalysisDefinitions)
                {
                    analysis.Add(item.Code);
                }
            }
            
            if (analysis == null || analysis.Count == 0)
            {
                // With no definitions in any group, the method returns early and the groups'
                // AnalysisTypes are not reset.
                return;
            }
            var manager = ManagerFactory.GetManager<ISampleTypeManager>();
            var options = new FindOptions();
            options.AddCriterion(Criteria.In(AnatypFields.CODANA_AT, analysis));
            var types = Id.Common.Mapping.MapperFacade.MapList<anatyp, SampleTypeInfo>(await manager.GetAllAsync(this.dal.Dal, options));
            foreach (var obj in groups)
            {
                // Each group's list is rebuilt in the order of its analysis definitions, and a
                // definition with no matching type is left out.
                obj.AnalysisTypes = new List<SampleTypeInfo>();
                foreach (var cnt in obj.AnalysisDefinitions)
                {
                    var item = types.Where(x => x.Code.Equals(cnt.Code)).FirstOrDefault();
                    if (item != null)
                    {
                        obj.AnalysisTypes.Add(item);
                    }
                }
            }
        }
    }
}
