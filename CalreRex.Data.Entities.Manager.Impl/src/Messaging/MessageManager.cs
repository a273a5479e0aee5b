/*
 * Reads message rows through the Entity Framework context behind the data-access layer. Each query
 * can keep only rows whose validity window contains a given instant. The per-user query also keeps
 * only rows addressed to that user or to nobody in particular. Filters are added to an IQueryable
 * and run once by ToListAsync. The dal passed in must be an IEfDal, or the cast fails.
 */
using CalreRex.Data.Entities.Manager.Messaging;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Messaging;

public class MessageManager : AbstractManager<pmobmsg, uint>, IMessageManager
{
    /// <summary>
    /// The key is NUMENR_XX, and a null row gets key 0.
    /// </summary>
    public override uint GetKey(pmobmsg obj) => obj?.NUMENR_XX ?? 0;

    public async Task<IList<pmobmsg>> GetMessages(ILanteNiaDal dal, DateTime? instant)
    {
        IQueryable<pmobmsg> msgs = ((IEfDal)dal).Context.Set<pmobmsg>();
        // Both bounds are inclusive, so a message valid from 08:00 to 18:00 still matches at
        // exactly 18:00. Without an instant, every row is returned.
        if (instant != null && instant.HasValue)
            msgs = msgs.Where(msg => 
                msg.DATHEU_MM <= instant && msg.FINVAL_MM >= instant);

        return await msgs.ToListAsync();
    }

    /// <summary>
    /// The messages sent to the user or to everyone (empty user code), limited like
    /// <see cref="GetMessages"/>.
    /// </summary>
    public async Task<IList<pmobmsg>> GetMessagesForUser(ILanteNiaDal dal, string user, DateTime? instant)
    {
        // Both an empty and a null CODUTI_UT count as addressed to everyone.
        IQueryable<pmobmsg> msgs = ((IEfDal)dal).Context.Set<pmobmsg>()
            .Where(msg => msg.CODUTI_UT == "" || msg.CODUTI_UT == null || msg.CODUTI_UT == user);
        if (instant.HasValue)
            msgs = msgs.Where(msg => msg.DATHEU_MM <= instant && msg.FINVAL_MM >= instant);

        return await msgs.ToListAsync();
    }
}
