/*
 * Declares async reads of mobile messages (pmobmsg), for everyone or for one user, relative to an
 * optional instant.
 */
using System;
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Messaging;

public interface IMessageManager : IManager<pmobmsg, uint>
{
    /// <summary>
    /// instant is nullable with no default, so callers must pass null explicitly.
    /// </summary>
    Task<IList<pmobmsg>> GetMessages(ILanteNiaDal dal, DateTime? instant);

    Task<IList<pmobmsg>> GetMessagesForUser(ILanteNiaDal dal, string user, DateTime? instant);
}
