/*
 * Checks whether the commitment recipients found on a grape batch's weighings may be mixed with
 * the recipients already set on that batch. CheckRecipientMixingAuthorized reads the control
 * parameters and decides whether the check runs. ControlRecipientMixBatches then compares each
 * weighing recipient from GetWeighingRecipients against the batch list, and against the mixing
 * authorization records queried through the manager obtained in the constructor. Every conflict is
 * added as a failure to one shared ValidationResult, so the caller receives all of them at once.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Impl.Common;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Vérifications des autorisations de mélange des destinataires d'engagement
/// </summary>
public class MixingAuthorizationHelper
{
  private IDalApports dal;
  private IMixingAuthorizationManager manager;

  /// <summary>
  /// Constructeur
  /// </summary>
  public MixingAuthorizationHelper(IDalApports dal)
  {
    this.dal = dal;
    this.manager = ManagerFactory.GetManager<IMixingAuthorizationManager>();
  }

  /// <summary>
  /// Vérification si le lot est autorisé à être mélangé
  /// </summary>
  public async Task<ValidationResult> CheckRecipientMixingAuthorized(GrapeBatchInfo grapeBatch)
  {
    ValidationResult result = new ValidationResult();

    var parameterManager = ManagerFactory.GetManager<IParameterManager>();
    // The control mode defaults to "AU" when the parameter is absent, and "AU" means no check at
    // all: an empty, valid result is returned.
    var controlMixBatches = await parameterManager.ReadStringParameter(dal.Dal, "PESE_LOT_MIXTE", "AU");
    if ("AU".Equals(controlMixBatches)) //ignoré
      return result;

    var controlMixBatchesType = await parameterManager.ReadStringParameter(dal.Dal, "PESE_LOT_MIXTYP");
    var batchType = grapeBatch.BatchType.Description();
    // The check runs only when recipient management is on (false by default) and either no batch
    // type is configured or the batch type description equals it; for example, with
    // PESE_LOT_MIXTYP empty, every batch type is checked.
    bool controlDestinValueAdh = await parameterManager.ReadBoolParameter(dal.Dal, "PESE_DESTIN_GEST", false);

    if ((string.IsNullOrEmpty(controlMixBatchesType) || batchType.Equals(controlMixBatchesType)) && controlDestinValueAdh)
      await ControlRecipientMixBatches(result, grapeBatch, controlMixBatches);

    return result;
  }

  /// <summary>
  /// Contrôle du mélange des lots d'un destinataires d'engagement
  /// </summary>
  private async Task ControlRecipientMixBatches(ValidationResult result, GrapeBatchInfo grapeBatch, string controlMixBatches)
  {
    // These are the recipients already on the batch, none for a batch created without a list. A
    // weighing recipient that appears in this list is never reported.
    IList<string> batchRecipients = grapeBatch.Recipients?.Select(x => x.Recipient).ToList() ?? new List<string>();

    foreach (var recipient in await GetWeighingRecipients(grapeBatch))
    {
      if (!batchRecipients.Contains(recipient))
      {
        // In "BL" mode any weighing recipient not on the batch is a failure, without looking at
        // authorizations; any other value besides "AU" falls to the alert branch below.
        if ("BL".Equals(controlMixBatches)) //bloquant
        {
          result.AddFailure(new ValidationFailure("Recipients", grapeBatch.Recipients, "Il existe une pesée avec le lot " + grapeBatch.Number + " et le destinataire d'engagement " + recipient));
          continue;
        }
        else //alerte
        {
          // A DSTLOT record with this recipient as origin and an empty destination produces one
          // failure for the recipient, and the per-pair checks below are skipped.
          var options = new FindOptions();
          options.AddCriterion(Criteria.Equals(PmelangFields.TYPDON_MG, "DSTLOT"));
          options.AddCriterion(Criteria.Equals(PmelangFields.ORG001_MG, recipient));
          options.AddCriterion(Criteria.Equals(PmelangFields.DST001_MG, string.Empty));

          if (await manager.CheckIfExistsAsync(dal.Dal, options))
          {
            result.AddFailure(new ValidationFailure("Recipient", recipient, $"Il existe une pesée destinataire d'engagement {recipient}.{Environment.NewLine}"
              + $". Le destinataire d'engagement {recipient} ne peut être affecté qu'au même destinataire de lot"));
          }
          else
          {
            // Otherwise each batch recipient paired with this origin in a DSTLOT record adds its
            // own failure, so two matching batch recipients give two failures for the same
            // weighing recipient.
            foreach (var br in batchRecipients)
            {
              options = new FindOptions();
              options.AddCriterion(Criteria.Equals(PmelangFields.TYPDON_MG, "DSTLOT"));
              options.AddCriterion(Criteria.Equals(PmelangFields.ORG001_MG, recipient));
              options.AddCriterion(Criteria.Equals(PmelangFields.DST001_MG, br));

              if (await manager.CheckIfExistsAsync(dal.Dal, options))
              {
                result.AddFailure(new ValidationFailure("Recipient", recipient, $"Il existe une pesée destinataire d'engagement {recipient}.{Environment.NewLine}"
                  + $". Le destinataire d'engagement {recipient} ne peut pas être affecté au destinataire de lot {br}."));
              }
            }
          }
        }
      } //Fin Du if batchRecipients.Contains(recipient)
    } //fin du forEach destinataire
  } //fin de ControlRecipientMixBatches

  /// <summary>
  /// Récupération de la liste des destinataires d'un lot
  /// </summary>
  private async Task<IList<string>> GetWeighingRecipients(GrapeBatchInfo obj)
  {
    // Weighing lines are selected by the batch year, center and number, limited to TRCNSU_BP equal
    // to 0, and grouped by the single commitment recipient criterion.
    IWeighingVentilationManager weighingVentilationManager = ManagerFactory.GetManager<IWeighingVentilationManager>();
    FindOptions optionsLine = new FindOptions();
    optionsLine.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, obj.Year));
    optionsLine.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, obj.Center));
    optionsLine.AddCriterion(Criteria.Equals(PbpventFields.LOTPES_BP, obj.Number));
    optionsLine.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));
    IList<WeighingLineBreakCriterion> criteria = new List<WeighingLineBreakCriterion>()
    {
      WeighingLineBreakCriterion.CommitmentRecipient
    };
    IList<WeighingBreaks> wb = await weighingVentilationManager.GetWeighingBreaks(dal.Dal, null, optionsLine, criteria);
    // Since only one break criterion is passed, Breaks[0] of each group is its commitment
    // recipient; a null result from the manager yields null here.
    return wb?.Select(x => x.Breaks[0]).ToList();
  }
}
