using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Représente une commande dans le stock.</summary>
  public class StockCommandInfo : System.ICloneable
  {
    /// <summary>Obtient ou définit l'identifiant de la commande.</summary>
    [JsonPropertyName("identifiant")]
    [JsonReadOnly]
    public string Identifier { get; set; }

    /// <summary>Obtient ou définit la société de la commande.</summary>
    [JsonPropertyName("societe")]
    public string Company { get; set; }

    /// <summary>Obtient ou définit le numéro de commande.</summary>
    [JsonPropertyName("numero")]
    [JsonReadOnly]
    public CommandNumberInfo Number { get; set; }

    /// <summary>Obtient ou définit le modèle de la commande.</summary>
    [JsonPropertyName("modele")]
    public string Model { get; set; }

    /// <summary>Obtient ou définit le libellé de la commande.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Obtient ou définit la date de commande.</summary>
    [JsonPropertyName("dateCommande")]
    public DateOnly CommandDate { get; set; }

    /// <summary>Obtient ou définit la date de mouvements.</summary>
    [JsonPropertyName("dateMouvements")]
    public DateOnly MovementDate { get; set; }

    /// <summary>Obtient ou définit le dépôt physique de la commande.</summary>
    [JsonPropertyName("depotPhysique")]
    public string PhysicalDeposit { get; set; }

    /// <summary>Obtient ou définit le dépôt de droits de la commande.</summary>
    [JsonPropertyName("depotDroit")]
    public string DutyDeposit { get; set; }

    /// <summary>Obtient ou définit le tiers associé à la commande.</summary>
    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    /// <summary>Obtient ou définit le tiers annexe associé à la commande.</summary>
    [JsonPropertyName("tiersAnnexe")]
    public string AnnexThird { get; set; }

    /// <summary>Obtient ou définit l'état de la commande.</summary>
    [JsonPropertyName("etat")]
    [JsonReadOnly]
    public CommandState State { get; set; }

    /// <summary>Obtient ou définit l'état de facturation.</summary>
    [JsonPropertyName("etatFacturation")]
    [JsonReadOnly]
    public BillingStatus BillingStatus { get; set; }

    /// <summary>Obtient ou définit la référence externe de la commande.</summary>
    [JsonPropertyName("referenceExterne")]
    public string ExternalReference { get; set; }

    /// <summary>Obtient ou définit l'état d'édition du bon de livraison.</summary>
    [JsonPropertyName("bonLivraisonEdite")]
    [JsonReadOnly]
    public bool DeliveryNoteEdited { get; set; }

    /// <summary>Obtient ou définit l'état d'édition du bon de préparation.</summary>
    [JsonPropertyName("bonPreparationEdite")]
    [JsonReadOnly]
    public bool PreparationNoteEdited { get; set; }

    /// <summary>Obtient ou définit l'identifiant du document des mouvements logistiques.</summary>
    [JsonPropertyName("idtBonMouvements")]
    [JsonReadOnly]
    public string MovementBillIdentifier { get; set; }

    /// <summary>Obtient ou définit l'identifiant du document des mouvements de droits associés.</summary>
    [JsonPropertyName("idtBonMouvementsDroits")]
    [JsonReadOnly]
    public string DutyMovementBillIdentifier { get; set; }

    /// <summary>Obtient ou définit l'identifiant du document des mouvements de composants associés.</summary>
    [JsonPropertyName("idtBonMovementsComposants")]
    [JsonReadOnly]
    public string ComponentMovementBillIdentifier { get; set; }

    /// <summary>Obtient ou définit les informations de livraison de la commande.</summary>
    [JsonPropertyName("livraison")]
    public StockCommandDeliveryInfo DeliveryInformations { get; set; }

    /// <summary>Obtient ou définit les informations de facturation de la commande.</summary>
    [JsonPropertyName("facturation")]
    public StockCommandBillingInfo BillInformations { get; set; }

    /// <summary>Obtient ou définit les articles associés à la commande.</summary>
    [JsonPropertyName("articles")]
    public IList<StockCommandArticleInfo> Articles { get; set; }

    /// <summary>Obtient ou définit les composants associés à la commande.</summary>
    [JsonPropertyName("composants")]
    public IList<StockCommandComponentInfo> Components { get; set; }

    /// <summary>Obtient ou définit les traces de création de la commande.</summary>
    [JsonPropertyName("traceCreation")]
    [JsonReadOnly]
    public string CreationTrace { get; set; }

    /// <summary>Obtient ou définit les traces de modification de la commande.</summary>
    [JsonPropertyName("traceModification")]
    [JsonReadOnly]
    public string ModificationTrace { get; set; }

    /// <summary>Obtient ou définit les traces de validation de la commande.</summary>
    [JsonPropertyName("traceValidation")]
    [JsonReadOnly]
    public string ValidationTrace { get; set; }

    /// <summary>Obtient ou définit les informations d'export de la commande.</summary>
    [JsonPropertyName("export")]
    [JsonReadOnly]
    public StockCommandExportInfo Export { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // The shallow copy covers the scalar fields, strings, dates and the state enums; every
      // reference-typed child below is then replaced so the clone can be edited independently.
      StockCommandInfo clone = MemberwiseClone() as StockCommandInfo;
      // The null-conditional keeps a missing Number as null in the copy rather than throwing; the
      // cast relies on CommandNumberInfo.Clone returning its own type, otherwise the number
      // silently becomes null.
      clone.Number = (this.Number?.Clone()) as CommandNumberInfo;
      // Delivery, billing and export infos are cloned rather than shared, so changing them on the
      // copy, for example before applying a patch, does not alter the source command.
      clone.DeliveryInformations = (this.DeliveryInformations?.Clone()) as StockCommandDeliveryInfo;
      clone.BillInformations = (this.BillInformations?.Clone()) as StockCommandBillingInfo;
      clone.Export = (this.Export?.Clone()) as StockCommandExportInfo;

      // A null Articles list is kept null rather than becoming empty, so "absent" and "empty" stay
      // distinct after copying.
      if (this.Articles is not null)
      {
        // A fresh List is created because the shallow copy would otherwise point at the same list,
        // and adding or removing articles on the clone would affect the original.
        clone.Articles = new List<StockCommandArticleInfo>();
        foreach (StockCommandArticleInfo article in this.Articles)
        {
          // Each article is cloned in full, including its duty articles, so the copy shares no
          // line objects with the source; order is preserved because the loop walks the source in
          // order.
          clone.Articles.Add(article.Clone() as StockCommandArticleInfo);
        }
      }

      // Components follow the same rule as articles: null stays null, and otherwise a new list of
      // cloned components is built.
      if (this.Components is not null)
      {
        clone.Components = new List<StockCommandComponentInfo>();
        foreach (StockCommandComponentInfo component in this.Components)
        {
          // Components are cloned one by one because the shallow copy alone would share the
          // component objects between the original and the clone.
          clone.Components.Add(component.Clone() as StockCommandComponentInfo);
        }
      }

      // The returned object shares no mutable child with the source as long as every nested Clone
      // is itself deep enough; a new class-typed property added to StockCommandInfo must be copied
      // here as well.
      return clone;
    }
  }
}
