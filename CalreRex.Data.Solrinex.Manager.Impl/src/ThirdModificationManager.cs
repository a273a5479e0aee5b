/*
 * Manages gtieptc records, keyed by NUMENR_XX, or by 0 for a null record.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;


namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdModificationManager : AbstractManager<gtieptc, uint>, IThirdModificationManager
{

    public override uint GetKey(gtieptc obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
