/*
 * Declares async reads of deposit detail rows (premdet), returning either DepositDetail lists or
 * FullDueDateNotice lists.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

public interface IDepositDetailManager : IManager<premdet, uint>
{
    /// <summary>
    /// Only detailOptions is required; headerOptions defaults to null and documents are not loaded
    /// by default.
    /// </summary>
    Task<IList<DepositDetail>> GetDetails(ILanteNiaDal dal, FindOptions detailOptions,
        FindOptions? headerOptions = null, bool withDocuments = false);
    
    /// <summary>
    /// headerOptions is nullable but has no default, so callers must pass it, even as null.
    /// </summary>
    Task<IList<FullDueDateNotice>> GetFullDueDateNotices(ILanteNiaDal dal, FindOptions options,
        FindOptions? headerOptions); 
}
