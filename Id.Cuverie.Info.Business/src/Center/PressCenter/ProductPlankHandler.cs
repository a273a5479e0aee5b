/*
 * Rebuilds a product's label data from the marcs that filled its tank. UpdatePlank asks the tank
 * context for the product and loads the tank composition in Standard mode through
 * TankCompositionHandler. It merges that composition by marc number and turns the merged list into
 * two texts: a multi-line form stored as the COMPMARC memo together with the FRACT value, and a
 * short space-separated plank written to the product's PLANCH_PR field. The tenant's Specific
 * value changes two steps: "MC" shortens marc numbers and "BOL" leaves PLANCH_PR unchanged.
 */
using System.Text;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Parameters;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Movement;
using BriroDor.Base;
using Id.Cuverie.Info.Business.Security;
using Id.Common.Tools;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Business.Center.PressCenter;

/// <summary>
/// Holds only the data access object; each call builds its own handlers and managers, so nothing is
/// kept between calls.
/// </summary>
public class ProductPlankHandler {

  private IDalCuverie dal;

  public ProductPlankHandler(IDalCuverie dal) {
    this.dal = dal;
  }

  public async Task UpdatePlank(TankContext context) {
    var productCode = await context.GetProduct();

    if (String.IsNullOrEmpty(productCode)) {
      // cuve vide
      return;
    }

    var composition = await GetTankComposition(context);

    var labels = await ComputeLabels(composition);

    // The form is empty when no merged entry has any field set, and in that case COMPMARC and
    // FRACT keep their previous values, while the product record is still read and updated below.
    if (!String.IsNullOrEmpty(labels.Item1)) {
      var handler = new FurtherInformationsHandler(dal);

      await handler.Store(EntityType.Product, productCode, "COMPMARC", DataType.Memo, labels.Item1);
      await handler.Store(EntityType.Product, productCode, "FRACT", DataType.Alphanumeric, GetFractionType(composition));
    }

    var specif = (await ModulesManager.GetInstance(dal.Tenant)).Specific;

    var manager = ManagerFactory.GetManager<IProductManager>();
    var o = await manager.GetByCode(dal.Dal, new ProductPk { Code = productCode })
      .GetObjectAsync();

    // Takes the custom data of the last merged entry, or null when the composition is empty,
    // before passing it through HandleString.
    o.CPRPAR_PR = GetCustomData(composition).HandleString();

    // The plank is limited to 40 characters: a 45-character text keeps its first 39 characters
    // plus "*", giving 40, while a 40-character text is kept whole. The leading space added by
    // AddToPlank counts toward the limit.
    if (!("BOL".Equals(specif))) {
      // BOL on ne met pas à jour la plaque
      o.PLANCH_PR = labels.Item2.Length > 40 ? labels.Item2[..39] + "*" : labels.Item2;
    }

    await manager.UpdateAsync(dal.Dal, o);
  }

  /// <summary>
  /// Returns "C" if any merged entry has fraction type "C"; an entry whose fraction type was
  /// cleared during merging does not count.
  /// </summary>
  private string GetFractionType(IList<Composition> composition) {
    if (composition.Any(x => "C".Equals(x.FractionType))) {
      return "C";
    }
    return string.Empty;
  }

  /// <summary>
  /// Collapses the composition to one entry per marc number. A field that differs between rows of
  /// the same marc becomes null and stays null, so two rows of marc 12 with towns A and B give one
  /// entry with no town, while a grape shared by both rows survives. Volumes are not carried over.
  /// </summary>
  private async Task<IList<Composition>> GetTankComposition(TankContext context) {
    var handler = new TankCompositionHandler(dal);
    var tankComposition = await handler.GetTankComposition(context, CompositionMode.Standard);

    IDictionary<string, Composition>
      dic = new Dictionary<string, Composition>();

    foreach (var compo in tankComposition.Composition) {
      if (dic.ContainsKey(compo.MarcNumber)) {
        var cc = dic[compo.MarcNumber];

        if (!string.Equals(cc.Town, compo.Town)) {
          cc.Town = null;
        }
        if (!string.Equals(cc.GrapeWine, compo.GrapeWine)) {
          cc.GrapeWine = null;
        }
        if (!string.Equals(cc.Claim, compo.Claim)) {
          cc.Claim = null;
        }
        if (!string.Equals(cc.Origin, compo.Origin)) {
          cc.Origin = null;
        }
        if (!string.Equals(cc.CustomData, compo.CustomData)) {
          cc.CustomData = null;
        }
        if (!string.Equals(cc.FractionType, compo.FractionType)) {
          cc.FractionType = null;
        }

      }
      else {
        // Copies the fields into a new object so that clearing differing fields changes only the
        // merged entry, not the handler's result.
        dic.Add(compo.MarcNumber, new Composition {
          MarcNumber = compo.MarcNumber,
          Town = compo.Town,
          GrapeWine = compo.GrapeWine,
          Origin = compo.Origin,
          Claim = compo.Claim,
          FractionType = compo.FractionType,
          CustomData = compo.CustomData
        });
      }
    }
    return dic.Values.ToList();
  }

  /// <summary>
  /// The form gets one line per entry: the marc number, then each non-empty field preceded by a
  /// comma, so marc 145 with town A and claim X gives "145,A,X". The plank groups values by field
  /// instead, with distinct values in first-seen order.
  /// </summary>
  private async Task<(string, string)> ComputeLabels(IList<Composition> composition) {
    var form = new StringBuilder();
    var plank = new StringBuilder();

    var specif = (await ModulesManager.GetInstance(dal.Tenant)).Specific;

    var separator = ",";
    IList<string> number = new List<string>();
    IList<string> town = new List<string>();
    IList<string> grape = new List<string>();
    IList<string> origin = new List<string>();
    IList<string> claim = new List<string>();
    IList<string> fractType = new List<string>();
    IList<string> customData = new List<string>();

    foreach (var compo in composition) {
      if (form.Length > 0) {
        form.Append(Environment.NewLine);
      }

      if (!string.IsNullOrEmpty(compo.MarcNumber)) {
        // For the MC specific, marc numbers longer than three characters keep only their last
        // three, so "2023145" becomes "145" in both texts.
        var n = ("MC".Equals(specif) && compo.MarcNumber.Length > 3) ? 
          compo.MarcNumber[^3..] : compo.MarcNumber;
        number.Add(n);
        form.Append(n);
      }

      if (!string.IsNullOrEmpty(compo.Town)) {
        town.Add(compo.Town);
        form.Append(separator).Append(compo.Town);
      }

      if (!string.IsNullOrEmpty(compo.GrapeWine)) {
        grape.Add(compo.GrapeWine);
        form.Append(separator).Append(compo.GrapeWine);
      }

      if (!string.IsNullOrEmpty(compo.Origin)) {
        origin.Add(compo.Origin);
        form.Append(separator).Append(compo.Origin);
      }

      if (!string.IsNullOrEmpty(compo.Claim)) {
        claim.Add(compo.Claim);
        form.Append(separator).Append(compo.Claim);
      }

      if (!string.IsNullOrEmpty(compo.FractionType)) {
        form.Append(separator).Append(compo.FractionType);
        fractType.Add(compo.FractionType);
      }

      if (!string.IsNullOrEmpty(compo.CustomData)) {
        customData.Add(compo.CustomData);
        form.Append(separator).Append(compo.CustomData);
      }
    }
    // The order of these calls sets the order of the plank. With numbers 145 and 146 and a single
    // town A, the plank is " 145 146 A".
    AddToPlank(plank, number);
    AddToPlank(plank, town);
    AddToPlank(plank, grape);
    AddToPlank(plank, origin);
    AddToPlank(plank, claim);
    AddToPlank(plank, fractType);
    AddToPlank(plank, customData);
    
    return (form.ToString(), plank.ToString());
  }

  /// <summary>
  /// An empty group adds nothing, and each non-empty group is preceded by one space, which is why
  /// the plank starts with a space.
  /// </summary>
  private void AddToPlank(StringBuilder plank, IList<string> values) {
    var s = string.Join(" ", values.Distinct().ToArray());
    if (!string.IsNullOrEmpty(s)) {
      plank.Append(" ").Append(s);
    }
  }

  private string GetCustomData(IList<Composition> composition) {
    return composition.LastOrDefault()?.CustomData;
  }
  /// <summary>
  /// Merged view of one marc; a null field means the rows for that marc disagreed on it.
  /// </summary>
  private class Composition {
    public string MarcNumber { get; set; }
    public string Town { get; set; }
    public string GrapeWine { get; set; }
    public string Origin { get; set; }
    public string Claim { get; set; }
    public string FractionType { get; set; }
    public string CustomData { get; set; }
  }
}
