/*
 * Handles a mediator notification in one of two ways. It either wraps the notification with the
 * data layer's tenant and publishes it to a RabbitMQ exchange under the given queue name, or sends
 * it directly through a notifier built by the subclass. An app setting picks the route on each
 * call, and subclasses supply only CreateNotifier.
 */
using Id.Common.Mediator;
using BriroDor.Base;
using Id.Service.RabbitMq.Base;
using Microsoft.AspNetCore.SignalR;
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Common.Info.Business.Service.Notifications
{
	public abstract class AbstractNotificationDispatcher<TNotification, THub, TDal> : INotificationHandler<TNotification>
		where TNotification : INotification
		where THub : Hub
		where TDal : IDalWrapper
	{
		protected readonly TDal dal;
		protected readonly IHubContext<THub> hub;
		protected readonly IRabbitMqPublisher publisher;
		private readonly string queueName;



		protected abstract INotifier<TNotification> CreateNotifier();



		public AbstractNotificationDispatcher(TDal dal, IHubContext<THub> hub, IRabbitMqPublisher publisher, string queueName)
		{
			this.dal = dal;
			this.hub = hub;
			this.publisher = publisher;
			this.queueName = queueName;
		}



		public async Task Handle(TNotification notification, CancellationToken cancellationToken)
		{
			if (IsSignalrViaRabbitMq())
			{
				RabbitMqMessage<TNotification> message = new RabbitMqMessage<TNotification>
				{
					Tenant = dal.Tenant,
					Message = notification,
				};
				await publisher.PublishMessageToExchangeAsync(message, queueName);
			}
			else
			{
				// A new notifier is created for every notification sent directly.
				await CreateNotifier().Send(notification, cancellationToken);
			}
		}



		/// <summary>
		/// Any non-empty value except "false" in any case turns on the RabbitMQ route, so "FALSE"
		/// turns it off while "no" or "0" turn it on.
		/// </summary>
		private bool IsSignalrViaRabbitMq()
		{
			var str = ConfigurationManager.AppSettings["SignalR.Intermediate.RabbitMq"];

			if (string.IsNullOrEmpty(str))
			{
				return false;
			}
			if ("false".Equals(str, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return true;
		}
	}
}
