using System;
using System.Configuration;
using Autofac;
using Autofac.Configuration;
using Id.Common.Factory.Configuration;
using Id.Common.Io.Resources;
using Microsoft.Extensions.Configuration;

namespace Id.Service.Support;

/// <summary>
///     Classe permettant de configurer le container d'injection.
///     A utiliser avant le démarrage du service pour faire les différents enregistrements, et pouvoir démarrer avec les
///     services fonctionnels chaque service sait quels beans il peut instancier d'ou pas besoin de scan des assemblies
/// </summary>
public sealed class ContainerConfigurator
{
    /// <summary>
    /// Stays null until Init is called; every registration method checks for this through
    /// CheckInit.
    /// </summary>
    private ContainerBuilder builder;

    /// <summary>
    ///     Constructeur d'un configurateur
    /// </summary>
    public ContainerConfigurator()
    {
    }

    /// <summary>
    ///     Initialise le container et prépare les enregistrements
    /// </summary>
    public void Init()
    {
        builder = new ContainerBuilder();
    }

    /// <summary>
    ///     Enregistre des composants de type service à partir de fichiers de configuration spécifié dans application.config.
    /// </summary>
    public void RegisterFromFiles()
    {
        // Registering before Init throws InvalidOperationException.
        CheckInit();

        var section = (DependencyConfigurationSection)System.Configuration.ConfigurationManager.GetSection("idServices/container");
        // The cast fails when the section exists with another type, and a missing section leaves
        // it null.
        if (section?.Configuration == null) return;

        var configurationBuilder = new ConfigurationBuilder();
        var factory = new ResourceHandlerFactory();
        // Resources are added in configuration order, so a later file overrides keys from an
        // earlier one.
        foreach (ConfigurationResourceElement configurationResource in section.Resources)
        {
            var handler = factory.CreateHandler(configurationResource.ResourceUri);
            var fileStream = handler.GetStream();
            // Only the format "xml" in any case is read as XML; any other value, including an
            // empty one, is read as JSON.
            if ("xml".Equals(configurationResource.Format, StringComparison.InvariantCultureIgnoreCase))
                configurationBuilder.AddXmlStream(fileStream);
            else
                configurationBuilder.AddJsonStream(fileStream);
        }

        var module = new ConfigurationModule(configurationBuilder.Build());
        builder.RegisterModule(module);
    }

    /// <summary>
    ///     Enregistre des managers et des mappers.
    /// </summary>
    public void AutoregisterItems()
    {
        // Managers are registered before mappers; with Autofac the last registration for a service
        // wins on a single resolve.
        CheckInit();
        var managerHelper = new AutoRegisterManagerHelper(builder);
        managerHelper.AutoregisterItems();

        var mapperHelper = new AutoRegisterMapperHelper(builder);
        mapperHelper.AutoregisterItems();
    }

    /// <summary>
    ///     Enregistrement de composant
    /// </summary>
    /// <param name="action">Enregistrement de composants</param>
    public void Register(Action<ContainerBuilder> action)
    {
        CheckInit();
        action(builder);
    }

    /// <summary>
    ///     Construit le container
    /// </summary>
    /// <returns>Le container</returns>
    public IContainer BuildContainer()
    {
        // There is no CheckInit here, so calling it before Init fails on the null builder.
        return builder.Build();
    }

    private void CheckInit()
    {
        if (builder == null) throw new InvalidOperationException("Initialization has not been done");
    }
}
