/*
 * Binds IMediator to MediatR's Mediator unchanged; AddMediator registers it as a transient
 * service.
 */
using System;

namespace Id.Common.Mediator;

internal sealed class Mediator : MediatR.Mediator, IMediator
{
    public Mediator(IServiceProvider serviceProvider, MediatR.INotificationPublisher publisher)
        : base(serviceProvider, publisher)
    {
    }
}
