/*
 * Registers batch announcement settings and looks up connection ids by machine, center and user
 * name.
 */
using System.Collections.Generic;

namespace CalreRex.Info.Business.Harvest.BatchAnnouncement
{
    internal interface IBatchAnnouncementRegistry
    {
        void Register(BatchAnnouncementSettings settings);

        IList<string> GetConnectionsId(string machine, string center, string userName);
    }
}
