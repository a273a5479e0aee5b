/*
 * Writes one audit row per movement action, recording the movement number, user, machine and OS
 * account names, the date and time, and the action's description. The two shorter overloads supply
 * the current login user's code and build a MovementHistory. They then pass it to the overload
 * that maps it onto an mvtmod entity and creates that entity through the history manager.
 */
using Id.Common.Mapping;
using Id.Common.Text;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Common;
using BriroDor.Base;
using Id.Security.Base;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class MovementHistoryHandler
{
    private IDalCuverie dal;

    public MovementHistoryHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public async Task AddHistory(string mvtNum, DateTime instant, MovementAction action)
    {
        await AddHistory(mvtNum, LoginValidation.GetCurrentUserCode(), instant, action);
    }

    public async Task AddHistory(string mvtNum, string user, DateTime instant, MovementAction action)
    {
        await AddHistory(new MovementHistory
        {
            MovementNumber = mvtNum,
            User = user,
            Instant = instant,
            Action = action
        });
    }

    public async Task AddHistory(MovementHistory history)
    {
        mvtmod muvtmod = new mvtmod
        {
            NUMMVT_MV = history.MovementNumber,
            CODUTI_UT = history.User,
            MACHIN_MM = ((string)Environment.MachineName?.Truncate(15)).HandleString(),
            RESEAU_MM = ((string)Environment.UserName?.Truncate(15)).HandleString(),
            DATMAJ_MM = ((DateTime?)history.Instant).ToDateString(),
            HEUMAJ_MM = ((DateTime?)history.Instant).ToTimeString(),
            TYPMAJ_MM = history.Action.Description(),
            NOMFEN_MM = string.Empty,
        };
        await ManagerFactory.GetManager<IMovementHistoryManager>().CreateAsync(dal.Dal, muvtmod);
    }
}
