/*
 * Contact details of one notification target, filled from a responsible or a press center before
 * sending.
 */
using System.Linq.Expressions;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal class NotificationRecipient
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string CellPhone { get; set; }
        public string Email { get; set; }
    }
}
