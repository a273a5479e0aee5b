/*
 * Reads laboratory sample headers, maps them to SampleInfo objects and, only when WithDetails is
 * set, attaches their detail rows. Both GetAll and Get pass their mapped results through
 * CompleteObjects, which loads the details of all returned samples with one query rather than one
 * per sample. Every read is made read-only.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Sample;
using Id.Service.Base;
using System.Collections.Frozen;

using System;
using System.Collections.Generic;

using Id.Cuverie.Model;
using Id.Cuverie.Info.Mapping;
using Id.Common.Query;
using Id.Common.Mapping;
using Id.Common.Exceptions.Data;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleReader
    {
        #region Champs
        private readonly IDalCuverie dal;
       
        /// <summary>
        /// False by default, so callers must set it before GetAll or Get to receive Details.
        /// </summary>
        public bool WithDetails { get; set; }
        #endregion

        #region Constructeur
        public SampleReader(IDalCuverie dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Options may be null and are handed to the header query as they are.
        /// </summary>
        public async Task<IList<SampleInfo>> GetAll(FindOptions? options = null)
        {
           
            var headers = await ManagerFactory.GetManager<ISampleHeaderManager>()
                .GetQuery(dal.Dal, options).ReadOnly()
                .ToListAsync();
            var result = MapperFacade.MapList<anaeche, SampleInfo>(headers);

            await CompleteObjects(result);

            return result;
        }

        public async Task<SampleInfo> Get(LaboratorySampleKey key)
        {
            var header = await ManagerFactory.GetManager<ISampleHeaderManager>()
             .GetByCode(dal.Dal, key.ToPrimaryKey()).ReadOnly().GetObjectAsync();
            // A missing header is reported as DataNotFoundException instead of a null result.
            if (header == null)
                throw new DataNotFoundException();
            var result = MapperFacade.Map<anaeche, SampleInfo>(header);

            await CompleteObjects([result]);
            return result;
        }

        #endregion

        #region Méthodes privées
        private async Task CompleteObjects(IEnumerable<SampleInfo> result)
        {
            if (!WithDetails)
                return;
            if (result == null || !result.Any())
                return;
            // Keyed by sample number so each detail row can find its parent; the query below only
            // returns rows whose NUMECH_AE is among these keys, so the lookup in the loop always
            // finds an entry.
            var dict = result.ToFrozenDictionary(s => s.SampleNumber, s => s);
            var numbers = dict.Keys.ToList();
            var details = await ManagerFactory.GetManager<ISampleDetailManager>()
                .GetQuery(dal.Dal).Where(d => numbers.Contains(d.NUMECH_AE)).OrderBy(d => d.NUMECH_AE).ThenByAsc(d => d.NUMANA_AD).ReadOnly().ToListAsync();
            var mapper = new Id.Common.Mapping.MapperFactory().GetMapper<anaechd, SampleDetailInfo>(true);
            foreach (var detail in details)
            {
                var ch = dict[detail.NUMECH_AE];
                // The list is created on a sample's first detail row, so a sample without rows
                // keeps whatever Details value the mapper gave it; rows arrive ordered by
                // NUMANA_AD within a sample, and each list keeps that order.
                if (ch.Details == null)
                    ch.Details = new List<SampleDetailInfo>();
                ch.Details.Add(mapper.Transform(detail));

            }
        }

       
        #endregion
    }
}
