/*
 * Manager for ptrscod rows keyed by NUMENR_XX, with 0 as the key of a null row.
 */
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters;

public class TranscodeManager : AbstractManager<ptrscod, uint>, ITranscodeManager
{
    public override uint GetKey(ptrscod obj) => obj?.NUMENR_XX ?? 0;
}
