/*
 * Registers optical sort settings and resolves a connection id from portal and screen ids.
 */
using CalreRex.Info.Model.Harvest;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort
{
    internal interface IOpticalSortRegistry
    {
        void Register(OpticalSortSettings settings);

        string GetConnectionId(string portalId, string screenId);
    }
}
