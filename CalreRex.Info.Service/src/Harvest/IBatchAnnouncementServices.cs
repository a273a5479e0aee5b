/*
 * Declares one service call that triggers a display from a batch announcement model.
 */
using CalreRex.Info.Model.Harvest;
using Id.Service.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Harvest
{
    public interface IBatchAnnouncementServices : IService
    {
        Task TriggerDisplay(BatchAnnouncementModel model);
    }
}
