/*
 * Works out which marcs make up a tank's content and how much volume each contributed.
 * GetTankComposition reads the movement lines that filled the tank with its current product, in
 * date and time order. It loads each line's operation and compartments through a cache that lives
 * for one call, then spreads the line's volume over the compartments in proportion to their
 * volumes. GetResultLine finds or adds the result entry that matches the chosen CompositionMode,
 * and OrderComposition sorts the finished list for that mode. The tank's press center parameters
 * supply the operation code used to select the lines.
 */
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Business.Center.PressCenter;

public class TankCompositionHandler {

  private IDalCuverie dal;

  public TankCompositionHandler(IDalCuverie dal) {
    this.dal = dal;
  }

  /// <summary>
  /// Passing false for validMovements drops the filter on validated lines. Each line's parts add
  /// back up to the line volume, so the entries' volumes sum to the result Volume, apart from
  /// decimal rounding.
  /// </summary>
  public async Task<TankCompositionResult> GetTankComposition(
    TankContext context, CompositionMode mode = CompositionMode.Standard, bool validMovements = true) {
    UserHelper.CreateUserContext();

    var unloadingLines = await GetUnloadingLines(context, validMovements);

    // cache des infos operations (pour accélérer le traitement mouvements)
    var operationCache = CreateOperationCache();

    decimal totalVolume = 0.0M;
    IList<MarcComposition> composition = new List<MarcComposition>();

    foreach (var line in unloadingLines) {
      var info = await operationCache.Get(Tuple.Create(line.NUMMVT_MV, line.NUMOPE_MO));
      // A line whose operation cannot be found is skipped and adds nothing to the total.
      if (info == null) {
        continue;
      }

      var volume = (decimal)info.Compartments.Sum(c => c.VOLUME_MC);

      if (volume <= 0.0M) {
        // pas de volume pour calculer la part
        continue;
      }

      // Added only after the zero-volume check, so skipped lines stay out of the total.
      totalVolume += (decimal)line.VOLUME_ML;

      // répartition du volume par marc
      foreach (var comp in info.Compartments) {
        // For example, a line of 1000 over compartments of 300 and 100 gives parts of 750 and 250.
        // Here volume is always above zero, so the division has a non-zero divisor.
        var part = (decimal)line.VOLUME_ML * (decimal)comp.VOLUME_MC / volume;
        // Several compartments or lines can land on the same entry, whose volume then accumulates.
        var composRes = GetResultLine(composition, info.Operation, comp, line, mode);
        composRes.Volume += part;
      }
    }

    composition = OrderComposition(composition, mode);

    return new TankCompositionResult {
      Composition = composition,
      Volume = totalVolume
    };
  }

  /// <summary>
  /// Sorts according to the mode; any other mode value returns the list in insertion order.
  /// </summary>
  private IList<MarcComposition> OrderComposition(IList<MarcComposition> composition, CompositionMode mode) {
    switch (mode) {
      case CompositionMode.Standard:
        return composition
          .OrderBy(c => c.MarcNumber)
          .ThenBy(c => c.Ranking)
          .ThenBy(c => c.FractionType)
          .ThenBy(c => c.Origin)
          .ThenBy(c => c.Company)
          .ThenBy(c => c.CustomData)
          .ToList();
      case CompositionMode.Marc:
        return composition
          .OrderBy(c => c.MarcNumber)
          .ToList();
      case CompositionMode.List:
        return composition
          .OrderBy(c => c.OperationInstant)
          .ThenBy(c => c.MovementNumber)
          .ThenBy(c => c.Town)
          .ThenBy(c => c.FractionType)
          .ToList();
    }
    return composition;
  }

  /// <summary>
  /// Standard mode keys on marc number, fraction type, origin, company and operation custom data.
  /// Marc mode keys on marc number only. List mode keys on operation instant, movement number, marc
  /// number, town and fraction type. Fields outside the key, such as town in Standard mode, keep
  /// the values of the compartment that created the entry. Because lines arrive in date and time
  /// order, an entry's OperationInstant comes from its first line in that order. The caller adds
  /// the volume.
  /// </summary>
  private MarcComposition GetResultLine(
    IList<MarcComposition> composition, 
    mvtope operation,
    mvtcom comp,
    mvtlig line,
    CompositionMode mode) {
    MarcComposition? compos = null;

    switch(mode) {
      case CompositionMode.Standard:
        compos = composition.FirstOrDefault(x => 
          x.MarcNumber.Equals(comp.NOMARC_MC)
          && x.FractionType.Equals(comp.CODTFR_FT)
          && x.Origin.Equals(comp.CODORI_OG)
          && x.Company.Equals(comp.CODSOC_SO)
          && x.CustomData.Equals(operation.CPRPAR_PR)
          );

        if (compos == null) {
          compos = new MarcComposition {
            Town = comp.CODCRU_CR,
            GrapeWine = comp.CODCEP_CE,
            FractionType = comp.CODTFR_FT,
            Ranking = comp.CODAPP_AP,
            Origin = comp.CODORI_OG,
            MarcNumber = comp.NOMARC_MC,
            Claim = operation.CODREV_RV,
            OperationInstant = MappingTools.MakeDateTime(line.DATOPE_MO, line.HEUOPE_MO),
            MarcType = comp.TYPMAR_PL,
            Company = comp.CODSOC_SO,
            CustomData = operation.CPRPAR_PR,
            IsValid = MappingTools.StringToBool(line.VALIDE_ML),
            Operation = line.CODOPE_OP
          };
          composition.Add(compos);
        }
        break;
      case CompositionMode.Marc:
        compos = composition.FirstOrDefault(x => x.MarcNumber.Equals(comp.NOMARC_MC));
        if (compos == null) {
          compos = new MarcComposition {
            Town = comp.CODCRU_CR,
            GrapeWine = comp.CODCEP_CE,
            Year = comp.ANNEEP_MC,
            CustomData = operation.CPRPAR_PR,
            MarcNumber = comp.NOMARC_MC
          };
          composition.Add(compos);
        }
        break;
      case CompositionMode.List:
        var instant = MappingTools.MakeDateTime(line.DATOPE_MO, line.HEUOPE_MO);
        compos = composition.FirstOrDefault(x =>
          x.OperationInstant.Equals(instant)
          && x.MovementNumber.Equals(comp.NUMMVT_MV)
          && x.MarcNumber.Equals(comp.NOMARC_MC)
          && x.Town.Equals(comp.CODCRU_CR)
          && x.FractionType.Equals(comp.CODTFR_FT)
          );

        if (compos == null) {
          compos = new MarcComposition {
            MovementNumber = comp.NUMMVT_MV,
            OperationInstant = instant,
            MarcNumber = comp.NOMARC_MC,
            Town = comp.CODCRU_CR,
            GrapeWine = comp.CODCEP_CE,
            MarcType = comp.TYPMAR_PL,
            CustomData = operation.CPRPAR_PR,
            IsValid = MappingTools.StringToBool(line.VALIDE_ML)
          };
          composition.Add(compos);
        }
        break;
    }


    return compos;
  }

  // Cache des compartiments mouvements pour éviter des requêtes à chaque itération
  private ICache<Tuple<string, string>, MovementOperation> CreateOperationCache() {
    var cache = new Cache<Tuple<string, string>, MovementOperation>();
    var operationManager = ManagerFactory.GetManager<IMovementOperationManager>();
    var compartmentManager = ManagerFactory.GetManager<IMovementCompartmentManager>();

    // On a miss the loader reads the operation for the (movement number, operation number) key and
    // returns null if it does not exist. Otherwise it reads every compartment of that movement and
    // operation and keeps them with the operation.
    cache.OnMiss = async (key) => {
      var operation = await operationManager
        .GetByCode(dal.Dal,
          new MovementOperationPk { MovementNumber = key.Item1, OperationNumber = key.Item2 })
        .GetObjectAsync();

      if (operation == null) {
        return null;
      }

      MovementOperation result = new MovementOperation {
        Operation= operation
      };

      var options = new FindOptions();

      options.AddCriterion(Criteria.Equals(MvtcomFields.NUMMVT_MV, operation.NUMMVT_MV));
      options.AddCriterion(Criteria.Equals(MvtcomFields.NUMOPE_MO, operation.NUMOPE_MO));

      result.Compartments = await compartmentManager.GetAllAsync(dal.Dal, options);

      return result;
    };

    return cache;
  }

  /// <summary>
  /// Keeps lines whose movement number starts with "B", whose destination type is "K" and whose
  /// destination code is the tank code. The destination product must be the tank's current product,
  /// and the operation code must be the press center's unloading operation. The date and time
  /// ordering decides which line's values new entries take.
  /// </summary>
  private async Task<IList<mvtlig>> GetUnloadingLines(TankContext context, bool validMovements) {
    var productCode = await context.GetProduct();

    var options = new FindOptions();

    options.AddCriterion(Criteria.StartsWith(MvtligFields.NUMMVT_MV, "B"));
    if (validMovements) {
      options.AddCriterion(Criteria.Equals(MvtligFields.VALIDE_ML, true.BoolToString()));
    }
    var operationCode = await GetUnloadingOperation(context);
    options.AddCriterion(Criteria.Equals(MvtligFields.CODOPE_OP, operationCode));
    // rempl.
    options.AddCriterion(Criteria.Equals(MvtligFields.TYPDES_ML, "K"));
    options.AddCriterion(Criteria.Equals(MvtligFields.CODDES_ML, context.TankCode));
    options.AddCriterion(Criteria.Equals(MvtligFields.PRODES_ML, productCode));

    options.AddToOrderBy(MvtligFields.DATOPE_MO, MvtligFields.HEUOPE_MO);
    var manager = ManagerFactory.GetManager<IMovementLineManager>();

    return await manager.GetAllAsync(dal.Dal, options);
  }

  /// <summary>
  /// The code comes from the press center parameters keyed by the tank's CODSIT_SE value, so the
  /// tank record must be loadable from the context.
  /// </summary>
  private async Task<string> GetUnloadingOperation(TankContext context) {
    // on recherche l'opération de remplissage à partir du contexte du pressoir

    var wineTank = await context.GetWineTank();

    var p = ParametersHandler.GetInstance(dal.Tenant);
    return (await p.GetPressCenterParameters(wineTank.CODSIT_SE)).UnloadingOperation;
  }

  /// <summary>
  /// Pairs an operation with its compartments; Compartments starts as an empty list rather than
  /// null.
  /// </summary>
  private class MovementOperation {
    public mvtope Operation { get; set; }
    public IList<mvtcom> Compartments { get; set; } = new List<mvtcom>();
  }
}


/// <summary>
/// Holds the entries in the order chosen by the mode, with Volume as the total of the lines that
/// were counted.
/// </summary>
public class TankCompositionResult {
  public IList<MarcComposition> Composition { get; set; }
  public decimal Volume { get; set; }
}
