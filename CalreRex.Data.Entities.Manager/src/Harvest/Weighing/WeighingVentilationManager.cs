/*
 * Declares the weighing ventilation contract over pbpvent together with two break enums.
 * GetDailyWeighing groups by DailyMonitoringBreakCriterion, while GetWeighingBreaks and
 * GetMinMaxDatetimes group by WeighingLineBreakCriterion. The two GetWeighings overloads return an
 * IQuery<WeightLineData> synchronously instead of a Task, one driven by a WeighingLineFilter, the
 * other by up to three FindOptions for bills, palettes and ventilation lines.
 * GetWeighingsForDockProfile returns decimal totals keyed by string for one year and center.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

/// <summary>
/// Several serialized names are shared with DailyMonitoringBreakCriterion, but member order
/// differs, so numeric values do not match: Harvester is 1 here and 2 there, DeliveryType 9 here
/// and 1 there. Convert by name, not by cast.
/// </summary>
public enum WeighingLineBreakCriterion
{
    [EnumMember(Value = "Centre")]
    Center,
    [EnumMember(Value = "Livreur")]
    Harvester,
    [EnumMember(Value = "DestinataireEngagement")]
    CommitmentRecipient,
    [EnumMember(Value = "DestinataireRegroupementMarc")]
    MarcGroupRecipient,
    [EnumMember(Value = "Classement")]
    Ranking,
    [EnumMember(Value = "Lot")]
    GrapeBatch,
    [EnumMember(Value = "CommuneDroit")]
    RightTown,
    [EnumMember(Value = "CommuneRecolte")]
    HarvestTown,
    [EnumMember(Value = "CepagePese")]
    WeighedGrapeVariety, // cepage pesee
    [EnumMember(Value = "TypeLivraison")]
    DeliveryType,
    [EnumMember(Value = "Marc")]
    Marc
}

/// <summary>
/// Only GetDailyWeighing takes these, and its list defaults to null.
/// </summary>
public enum DailyMonitoringBreakCriterion
{
    [EnumMember(Value = "Centre")]
    Center,
    [EnumMember(Value = "TypeLivraison")]
    DeliveryType,
    [EnumMember(Value = "Livreur")]
    Harvester,
    [EnumMember(Value = "DestinataireEngagement")]
    CommitmentRecipient,
    [EnumMember(Value = "ProduitLot")]
    BatchProduct,
    [EnumMember(Value = "CepageLot")]
    BatchGrapeVariety,
    [EnumMember(Value = "CommuneLot")]
    BatchTown,
    [EnumMember(Value = "Classement")]
    Ranking,
    [EnumMember(Value = "CommuneDroit")]
    RightTown,
    [EnumMember(Value = "CepagePese")]
    WeighedGrapeVariety,
    [EnumMember(Value = "Equipe")]
    HarvestTeam
}

public interface IWeighingVentilationManager : IManager<pbpvent, uint>
{
    /// <summary>
    /// breaks defaults to null, so a call may pass only the DAL and a WeighingFilter.
    /// </summary>
    Task<IList<DailyWeighingMonitoring>> GetDailyWeighing(
        ILanteNiaDal dal, WeighingFilter filter, IList<DailyMonitoringBreakCriterion>? breaks = null);

    /// <summary>
    /// Returns an IQuery rather than a Task, unlike the list-returning members.
    /// </summary>
    IQuery<WeightLineData> GetWeighings(
        ILanteNiaDal dal, WeighingLineFilter filter);

    /// <summary>
    /// Every FindOptions defaults to null, so GetWeighings(dal) binds to this overload: the other
    /// one needs a WeighingLineFilter.
    /// </summary>
    IQuery<WeightLineData> GetWeighings(
        ILanteNiaDal dal, FindOptions? billOptions = null, FindOptions? paletteOptions = null,
        FindOptions? ventilationOptions = null);

    /// <summary>
    /// Both options are required here, unlike the optional ones on GetWeighings.
    /// </summary>
    Task<IList<WeighingBreaks>> GetWeighingBreaks(ILanteNiaDal dal,
        FindOptions paletteOptions, FindOptions lineOptions, IList<WeighingLineBreakCriterion> breaks);

    /// <summary>
    /// Takes the same break enum as GetWeighingBreaks but one FindOptions, and returns
    /// WeighingDateTime items.
    /// </summary>
    Task<IList<WeighingDateTime>> GetMinMaxDatetimes(
        ILanteNiaDal dal, FindOptions options, IList<WeighingLineBreakCriterion> breaks);
    
    /// <summary>
    /// batches and weighingLineOptions default to null; only year and center are required.
    /// </summary>
    Task<IDictionary<string, decimal>> GetWeighingsForDockProfile(ILanteNiaDal dal, string year, string center, ICollection<string>? batches = null,
        FindOptions? weighingLineOptions = null);
}
