/*
 * Reads cisterns through the shared base reader and, when WithAbacus is set, attaches to each
 * compartment its abacus rows after the cisterns are loaded. The abacus rows are fetched in
 * batches of at most 100 cistern codes and mapped into the compartment lists.
 */
using Id.Cuverie.Data.Entities;
using Id.Service.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternWorker : BasicDataReader<CisternInfo, citerne, uint>
{
    public bool WithAbacus { get; set; }
    
    public CisternWorker(IDalCuverie dal) : base(dal)
    {
    }

    protected override async Task CompleteObjects(IList<CisternInfo> result,
        CancellationToken cancellationToken = default)
    {
        if (!WithAbacus)
        {
            return;
        }
        if (result is null || result.Count == 0)
        {
            return;
        }

        var manager = ManagerFactory.GetManager<ICisternAbacusManager>();
        var mapper = new MapperFactory().GetMapper<citabaq, CisternCompartmentAbacusInfo>(true);
        
        const int chunkSize = 100;
        int index = 0;
        while (index < result.Count)
        {
            // Batches keep each IN list at 100 codes or fewer; for example, 250 cisterns take
            // three queries of 100, 100 and 50. ToDictionary throws if a batch holds the same code
            // twice.
            var sub = result.Skip(index).Take(chunkSize).ToDictionary
                (x => x.Code, x => x);
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.In(CitabaqFields.CODCIT_CI, sub.Keys));
            
            foreach (var abaq in await manager.GetAllAsync(dal.Dal, findOptions))
            {
                var cistern = sub[abaq.CODCIT_CI];
                var compNr = GetCompartmentNumber(abaq.NUCOMP_CA);
                // Compartments are addressed by position, so compartment N must sit at index N-1
                // in Compartiments.
                var compInfo = cistern.Compartiments[compNr - 1];
                compInfo.Abaque ??= [];
                cistern.Compartiments[compNr - 1].Abaque!.Add(mapper.Transform(abaq));
            }

            index += chunkSize;
        }
    }

    private int GetCompartmentNumber(string compNr)
    {
        // Leading zeros are stripped before parsing, so "003" gives 3. An all-zero value leaves an
        // empty string, and Int32.Parse then throws FormatException.
        return Int32.Parse(compNr.TrimStart('0'));
    }
}
