using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdRelationManager : AbstractManager<grelent, uint>, IThirdRelationManager
{

    /// <summary>
    /// A null entity maps to key 0, never a stored record number.
    /// </summary>
    public override uint GetKey(grelent obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
