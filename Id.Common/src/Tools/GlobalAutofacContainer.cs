using System;
using Autofac;

namespace Id.Common.Tools
{
    /// <summary>
    /// Autofac api ready singleton.
    ///
    /// First instance is assigned when GlobalAutofacContainer.Container is first called.
    /// If no other instances assigned manually, then a default empty autofac container will be created.
    ///
    /// Please be carefull what libraries/plugins are using this singleton as this container will probably
    /// be used to define services.
    /// </summary>
    internal sealed class AutofacSingleton
    {
        /// <summary>
        /// Null until first read or assignment. After null is assigned, the next read builds a
        /// fresh empty container.
        /// </summary>
        private IContainer container;

        public IContainer Container
        {
            get
            {
                try
                {
                    if (container == null)
                    {
                        var builder = new ContainerBuilder();
                        // The default container has no registrations, so resolving any service
                        // fails until another container is assigned.
                        container = builder.Build();
                    }

                    return container;
                }
                catch (Exception e)
                {
                    // Any build failure surfaces as InvalidOperationException, with the cause as
                    // the inner exception.
                    throw new InvalidOperationException("Cannot load autofac container", e);
                }
            }

            // Replaces the reference only. The previous container is not disposed here.
            set => container = value;
        }
    }

    /// <summary>
    /// Autofac api ready container access instance.
    ///
    /// Please be carefull with IContainer.Dispose as that will affect all users of this instance.
    ///
    /// If you need to dispose the container manually you should assign new container instance into GlobalAutofacContainer.Container.
    /// </summary>
    internal sealed class AutofacInstance : IDisposable
    {
        // IContainer object managed in AutofacSingleton
        // ReSharper disable once InconsistentNaming
        private static readonly Lazy<AutofacSingleton> instance = new Lazy<AutofacSingleton>(
            () => new AutofacSingleton(), true);

        /// <summary>
        /// This Lazy holds its own AutofacSingleton, separate from the one behind
        /// GlobalAutofacContainer. Disposing an AutofacInstance therefore never touches the global
        /// container.
        /// </summary>
        public IContainer Container => instance.Value.Container;

        public void Dispose()
        {
            // Skips disposal when no singleton was created, so nothing is built only to be
            // disposed.
            if (instance.IsValueCreated)
            {
                ((IDisposable)instance.Value.Container).Dispose();
            }
        }
    }

    /// <summary>
    /// GlobalAutofacContainer is library wide access interface for IContainer instance that is used to
    /// map service types to actual instantiations.
    ///
    /// First access to GlobalAutofacContainer.Container property will either build an empty container from a new ContainerBuilder,
    /// or may return previously assigned instance if GlobalAutofacContainer.Container property has been assigned with another instantiated autofac
    /// IContainer instance.
    ///
    /// Usage is very simple. Library/plugin initializers may acquire a reference for this container and register required services or other
    /// services may acquire a reference to this container and resolve required services.
    /// </summary>
    public static class GlobalAutofacContainer
    {
        /// <summary>
        /// Created in the static constructor, so the whole process shares this one holder.
        /// </summary>
        private static AutofacSingleton instance;

        static GlobalAutofacContainer()
        {
            instance = new AutofacSingleton();
        }

        public static IContainer Container
        {
            get => instance.Container;

            // Assigning swaps the container for all later readers. The old one is not disposed.
            set => instance.Container = value;
        }
    }
}
