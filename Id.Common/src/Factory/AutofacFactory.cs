/*
 * Resolves instances of Tp from the shared Autofac container in GlobalAutofacContainer, either by
 * type or by registration name. Arguments given to the constructor are stored once and passed to
 * every resolution as typed parameters, so each Create call hands the same objects to the resolved
 * component. When NullIfMissing is set, a missing registration or a failed resolution yields
 * default(Tp) instead of an exception.
 */
using Autofac;
using Id.Common.Tools;
using System;
using System.Collections.Generic;

namespace Id.Common.Factory;

public class AutofacFactory<Tp> : IFactory<Tp>
{
    /// <summary>
    /// Constructor arguments reused on every resolve; null or empty means resolve with no extra
    /// parameters.
    /// </summary>
    private object[] parameters;

    /// <summary>
    /// When true, registration and resolution failures return default(Tp) instead of rethrowing.
    /// </summary>
    public bool NullIfMissing
    { get; set; }

    /// <summary>
    /// Passing null leaves the parameter array itself null, which Create treats the same as no
    /// arguments.
    /// </summary>
    public AutofacFactory() : this(null)
    {
    }

    public global::Autofac.IContainer GetContainer()
    {
        return GlobalAutofacContainer.Container;
    }

    public AutofacFactory(params object[] prms)
    {
        parameters = prms;
    }

    public Tp Create()
    {
        var container = GetContainer();
        try
        {
            if (parameters?.Length > 0)
            {
                IList<global::Autofac.Core.Parameter> prm = new List<global::Autofac.Core.Parameter>();
                foreach (var p in parameters)
                {
                    // A null argument has no runtime type, so it is typed as object; e.g.
                    // arguments ("a", null) become TypedParameter(string, "a") and
                    // TypedParameter(object, null).
                    prm.Add(new TypedParameter(p?.GetType() ?? typeof(object), p));
                }
                return container.Resolve<Tp>(prm);
            }
            else
            {
                return container.Resolve<Tp>();
            }
        }
        catch (Exception ex) when (ex is InvalidOperationException || ex is global::Autofac.Core.Registration.ComponentNotRegisteredException || ex is global::Autofac.Core.DependencyResolutionException)
        {
            // Only the three listed exception kinds are filtered; any other exception propagates
            // whatever NullIfMissing says.
            if (!NullIfMissing) throw;
        }

        return default(Tp);
    }

    public Tp Create(string name)
    {
        var container = GetContainer();
        try
        {
            if (parameters?.Length > 0)
            {
                IList<global::Autofac.Core.Parameter> prm = new List<global::Autofac.Core.Parameter>();
                foreach (var p in parameters)
                {
                    prm.Add(new TypedParameter(p?.GetType() ?? typeof(object), p));
                }
                return container.ResolveNamed<Tp>(name, prm);
            }
            else
            {
                return container.ResolveNamed<Tp>(name);
            }
        }
        catch (Exception ex) when (ex is InvalidOperationException || ex is global::Autofac.Core.Registration.ComponentNotRegisteredException || ex is global::Autofac.Core.DependencyResolutionException)
        {
            if (!NullIfMissing) throw;
        }

        return default(Tp);
    }
}
