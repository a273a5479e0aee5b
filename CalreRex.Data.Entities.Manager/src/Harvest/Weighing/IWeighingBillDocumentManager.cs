/*
 * Declares one async query of weighing bill document abstracts (pbpsdoc) for a year.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public interface IWeighingBillDocumentManager : IManager<pbpsdoc, uint>
{
    /// <summary>
    /// Only year is required; center, docNumber and harvester default to null.
    /// </summary>
    Task<IList<WeighingBillDocumentAbstract>> GetDocumentAbstracts(ILanteNiaDal dal, string year,
        string? center = null, string? docNumber = null, string? harvester = null);
}
