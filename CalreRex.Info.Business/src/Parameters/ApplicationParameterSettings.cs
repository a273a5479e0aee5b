using CalreRex.Data.Entities;
using CalreRex.Info.Model.Base;
using System.Collections.Concurrent;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Tools;
using CalreRex.Data.Base;
using Id.Common.Tools;
using BriroDor.Base;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Représente un critère de qualité appliqué lors de la livraison, avec ses options de regroupement, 
/// de séparation et de visualisation.
/// </summary>
public class DeliveryQualityCriterion
{
  /// <summary>
  /// Index du critère dans la liste des critères de qualité
  /// </summary>
  public int Index { get; set; }

  /// <summary>
  /// Critère de qualité appliqué
  /// </summary>
  public QualityCriterionInfo Criterion { get; set; }

  /// <summary>
  /// Mode de regroupement par le critère
  /// </summary>
  public string GroupingMode { get; set; }

  /// <summary>
  /// Mode de séparation par le critère
  /// </summary>
  public string SeparationMode { get; set; }

  /// <summary>
  /// Indique si le critère est uniquement informatif
  /// </summary>
  public bool VisualizationOnly { get; set; }
  /// <summary>
  /// Unité du critère de qualité
  /// </summary>
  public string Unit { get; set; }
}

/// <summary>
/// Représente une quantité de livraison qui n'est pas mesurée en degré ou en kilo
/// </summary>
public class DeliveryAdditionalQuantity
{
  /// <summary>
  /// Index de la quantité supplémentaire appliquée lors de la livraison
  /// </summary>
  public int Index { get; set; }

  /// <summary>
  /// Libellé de la quantité supplémentaire
  /// </summary>
  public string Label { get; set; }

  /// <summary>
  /// Indique si la quantité supplémentaire est uniquement informative
  /// </summary>
  public bool VisualizationOnly { get; set; }

  /// <summary>
  /// Unité de la quantité supplémentaire
  /// </summary>
  public string Unit { get; set; }
}

/// <summary>
/// Paramètres de l'API de generation de document
/// </summary>
public class DocumentGeneratorParameters : BasicApiApportsParameters
{
  /// <inheritdoc />
  public override async Task LoadParameters(IDalApports dal)
  {
    // Reads the external API profile named by the EDT_APIGEN_PROFIL parameter; when no profile is
    // found, BaseUrl, ApiKey and AdditionalHeaders keep their previous values.
    var api = await ManagerFactory.GetManager<IExternalApiManager>().GetFromParameter(dal.Dal, "EDT_APIGEN_PROFIL");
    if (api != null)
    {
      BaseUrl = api.Api.URLAPI_AP;
      ApiKey = api.Api.CLEAPI_AP;
      // Header names become dictionary keys, so two headers with the same name make ToDictionary
      // throw; no headers leaves AdditionalHeaders null.
      AdditionalHeaders = api.Headers?.ToDictionary(l => l.NOMHDR_AD, l => l.VALHDR_AD);
    }
  }
}

/// <summary>
/// Paramètres de l'API de la passerelle
/// </summary>
public class GatewayApiParameters : BasicApiApportsParameters
{
  /// <inheritdoc />
  public override async Task LoadParameters(IDalApports dal)
  {
    // Same loading as the document generator, but it reads the profile named by MCU_APIGTW_PROFIL.
    var api = await ManagerFactory.GetManager<IExternalApiManager>().GetFromParameter(dal.Dal, "MCU_APIGTW_PROFIL");
    if (api != null)
    {
      BaseUrl = api.Api.URLAPI_AP;
      ApiKey = api.Api.CLEAPI_AP;
      // Duplicate header names throw here too, and a missing header list leaves the dictionary
      // null.
      AdditionalHeaders = api.Headers?.ToDictionary(l => l.NOMHDR_AD, l => l.VALHDR_AD);
    }
  }
}

/// <summary>
/// Représente les paramètres de contrôle de mélange de marc
/// </summary>
public class MixedMarcControlSettings
{
  /// <summary>
  /// Code du type de lot gérant le mélange de marc
  /// </summary>
  public string BatchType { get; set; }

  /// <summary>
  /// Contrôle du mélange de marc
  /// </summary>
  public ControlMode Mode { get; set; }
}

/// <summary>
/// Paramètre du mode de controle pour les caractéristiques gérant le mélange
/// </summary>
public class CharacteristicMixingSettings
{
  /// <summary>
  /// Contrôle du mélange de cépage
  /// </summary>
  public ControlMode GrapeVariety { get; set; }

  /// <summary>
  /// Contrôle du mélange de produit (non utilisé)
  /// </summary>
  public ControlMode Product { get; set; }

  /// <summary>
  /// Contrôle du mélange de millésime
  /// </summary>
  public ControlMode Vintage { get; set; }

  /// <summary>
  /// Contrôle du mélange de type de livraison
  /// </summary>
  public ControlMode DeliveryType { get; set; }
}

/// <summary>
/// Paramètres liés à la pesée de raisin
/// </summary>
public class GrapeBatchWeighingControlSettings : ILoadableParameters
{
  /// <summary>
  /// Origine du millésime
  /// </summary>
  public MixingControlVintageOrigin VintageOrigin { get; set; }

  /// <summary>
  /// Paramètres de contrôle du mélange de marc
  /// </summary>
  public MixedMarcControlSettings MixedMarc { get; set; }

  /// <summary>
  /// Paramètres du controle pour les lots standards
  /// </summary>
  public CharacteristicMixingSettings StandardBatchMixing { get; set; }

  /// <summary>
  /// Paramètres du controle pour les lots en attente
  /// </summary>
  public CharacteristicMixingSettings WaitingBatchMixing { get; set; }

  /// <inheritdoc/>
  public async Task LoadParameters(IDalApports dal)
  {
    // Each setting has a fallback value that is used when the parameter is not set: "SUD" for the
    // vintage origin and "AU" for the control modes.
    var helper = new ParametersHelper(dal);

    var vintageOrigin = await helper.GetStringParameter("CTRL_MELA_TYPCOM", null, "SUD");
    // The string goes through ToEnum, so the stored value has to match a
    // MixingControlVintageOrigin member.
    VintageOrigin = Id.Common.Tools.EnumHelper.ToEnum<MixingControlVintageOrigin>(vintageOrigin);

    // PESE_LOT_MIXTE and PESE_LOT_MIXTYP are also read directly by MixingAuthorizationHelper, so
    // both places have to agree on these codes and fallbacks.
    MixedMarc = new MixedMarcControlSettings
    {
      BatchType = await helper.GetStringParameter("PESE_LOT_MIXTYP", null, ""),
      Mode = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOT_MIXTE", null, "AU")))
    };

    // The PESE_LOTL_* keys are for standard batches and the PESE_LOTA_* keys below are for waiting
    // batches; the suffix picks the characteristic (MELCEP variety, MELDEN product, MELCOM
    // vintage, MELTLV delivery type).
    StandardBatchMixing = new CharacteristicMixingSettings
    {
      GrapeVariety = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTL_MELCEP", null, "AU"))),
      Product = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTL_MELDEN", null, "AU"))),
      Vintage = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTL_MELCOM", null, "AU"))),
      DeliveryType = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTL_MELTLV", null, "AU")))
    };

    WaitingBatchMixing = new CharacteristicMixingSettings
    {
      GrapeVariety = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTA_MELCEP", null, "AU"))),
      Product = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTA_MELDEN", null, "AU"))),
      Vintage = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTA_MELCOM", null, "AU"))),
      DeliveryType = Id.Common.Tools.EnumHelper.ToEnum<ControlMode>((await helper.GetStringParameter("PESE_LOTA_MELTLV", null, "AU")))
    };
  }
}
