/*
 * Data-access wrapper over the Entities context for one tenant, built on the MySQL EF wrapper,
 * with "Base" as its only default context name.
 */
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;

namespace CalreRex.Data.Base;

public class DalBase(TenantInfo tenant) : AbstractEfMySqlDalWrapper<Entities>(tenant), IDalBase
{
    private static readonly string[] DefaultContextNames = ["Base"];
    protected override string[] GetDefaultContextNames() => DefaultContextNames;
}
