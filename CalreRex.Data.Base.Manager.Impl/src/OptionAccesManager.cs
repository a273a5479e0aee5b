/*
 * Manager for bdroitac records keyed by NUMENR_XX, with 0 returned for a null record.
 */
using CalreRex.Data.Base.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Base.Manager.Impl;

public class OptionAccesManager : AbstractManager<bdroitac, uint>, IOptionAccesManager {
    public override uint GetKey(bdroitac? obj) {
        return obj?.NUMENR_XX ?? 0;
    }
}
