/*
 * Finds the earliest operation date and time for a year. It looks at movement lines whose number
 * starts with B, C or R directly followed by the year, and excludes numbers beginning with "#".
 */
using Id.Common.Query;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using static Id.Common.Query.Criteria.Criteria;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class MovementInformationsProvider
{
    private IDalCuverie dal;

    public MovementInformationsProvider(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public async Task<DateTime?> GetFirstMustInputDate(string year)
    {
        var findOpts = new FindOptions();

        findOpts.AddCriterion(Not(StartsWith(MvtligFields.NUMMVT_MV, "#")));
        findOpts.AddCriterion(
            Or(StartsWith(MvtligFields.NUMMVT_MV, "B" + year), StartsWith(MvtligFields.NUMMVT_MV, "C" + year), StartsWith(MvtligFields.NUMMVT_MV, "R" + year))
        );

        // Ordering by operation date and then time gives the manager's minimum query a
        // chronological order to pick the earliest line from.
        findOpts.AddToOrderBy(MvtligFields.DATOPE_MO, MvtligFields.HEUOPE_MO);
        return await ManagerFactory.GetManager<IMovementLineManager>().GetMinOperationDateTime(dal.Dal, findOpts);
    }
}
