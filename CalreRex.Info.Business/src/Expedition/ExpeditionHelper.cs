/*
 * Tells whether a marc has already been taken off by looking for an expedition line with type "E"
 * or "L" that matches its year, centre and marc number.
 */
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Options = Id.Common.Query.Options;

namespace CalreRex.Info.Business.Expedition;

public class ExpeditionHelper
{
    private readonly CalreRex.Data.Entities.IDalApports dal;

    public ExpeditionHelper(CalreRex.Data.Entities.IDalApports dal)
    {
        this.dal = dal;
    }


    /// <summary>
    /// Convenience overload that takes the year, centre and number from a MarcInfo.
    /// </summary>
    public async Task<bool> IsMarcTakenOff(Info.Model.Harvest.MarcInfo marc)
    {
        return await IsMarcTakenOff(marc.Year, marc.Center, marc.Number);
    }

    public async Task<bool> IsMarcTakenOff(string year, string center, string marcNumber)
    {
        // All four criteria are combined with And, so a line counts only if year, centre and marc
        // number all match and its TYPENL_EX is "E" or "L".
        var options = new FindOptions();
        options
            .Where(Criteria.Equals(PexpligFields.ANNEEV_XX, year))
            .And(Criteria.Equals(PexpligFields.CODCEN_CN, center))
            .And(Criteria.Equals(PexpligFields.NOMARC_MA, marcNumber))
            .And(Criteria.In(PexpligFields.TYPENL_EX, "E", "L"));

        return await ManagerFactory.GetManager<IExpeditionLineManager>()
            .CheckIfExistsAsync(dal.Dal, options);
    }
}
