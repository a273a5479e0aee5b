/*
 * Declares one asynchronous send for a notification, with an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Id.Common.Info.Business.Service.Notifications
{
	public interface INotifier<TNotification>
	{
		Task Send(TNotification notification, CancellationToken cancellationToken = default);
	}
}
