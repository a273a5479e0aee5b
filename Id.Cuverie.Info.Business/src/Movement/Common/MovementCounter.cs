/*
 * Issues sequential movement numbers per movement kind and year. The last issued value is stored
 * in a parameter row keyed by "CPT_M" plus kind plus year, with index "01".
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class MovementCounter
{
    private IDalCuverie dal;

    public MovementCounter(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public async Task<string> GetNextId(string movementKind, string year)
    {
        var key = "CPT_M" + movementKind + year;
        var manager = ManagerFactory.GetManager<IParamcatManager>();
        // The row is fetched with Lock() before the read-modify-write that follows.
        var prm = await manager.GetByCode(dal.Dal, new ParamcatPk
        {
            Param = key,
            Index = "01"
        }).Lock().GetObjectAsync();
        if (prm == null)
        {
            // The first request for a kind and year creates the counter row already set to 1.
            prm = new paramcat
            {
                TYPCAT_PC = key,
                LIBCAT_PC = "Compteur mouvements " + year,
                NUMERO_PC = "01",
                LCOMBO_PC = "01",
                VAMONE_PC = 1
            };
            await manager.CreateAsync(dal.Dal, prm);
        }
        else
        {
            prm.VAMONE_PC += 1;
            await manager.UpdateAsync(dal.Dal, prm);
        }

        // For kind "B" with the counter at 7, the result is "B", then the year, then "00007".
        return movementKind + year + prm.VAMONE_PC.ToString("00000");
    }
}
