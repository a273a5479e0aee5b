using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{
    public partial class BillingDocumentTypeManager
    {
        /// <summary>
        /// Counter type of the given step (nature) for a purchase or sale mode: the type set for the
        /// billing model wins over the one set for every model (empty model); null when none is set.
        /// </summary>
        public async Task<string> GetCounterType(ILanteNiaDal dal, string step, string mode, string model, bool creditNote = false)
        {
            var efDal = (IEfDal)dal;
            return await efDal.Context.Set<ptypcpt>()
                .Where(t => t.NATURE_TC == step && t.TYPEAV_TC == mode && t.AVOIR_TC == creditNote
                            && (t.CODMOD_MF == model || t.CODMOD_MF == ""))
                .OrderByDescending(t => t.CODMOD_MF)
                .Select(t => t.CODTYP_TC)
                .FirstOrDefaultAsync();
        }
    }
}
