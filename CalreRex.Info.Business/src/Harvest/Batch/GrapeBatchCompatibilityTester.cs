/*
 * Checks whether a weighing detail line may be added to one grape batch and gathers every
 * objection into a single ValidationResult. A line is first turned into a flat DeliverySettings
 * record. That record is built from the line itself, the harvester's third record and a surface
 * record, and the surface is chosen according to the tenant's weighing control settings. Three
 * checks then run against the batch in a fixed order: commitment recipient rules, characteristic
 * comparisons (grape variety, product, town, delivery type) and mixing rules read from the mixing
 * authorization table. The control settings are loaded once per instance and shared by all checks,
 * which only ever append messages to the result.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.Parameters;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using System.Text;

namespace CalreRex.Info.Business.Harvest.Batch;

/// <summary>
/// An instance is bound to one batch, so lines meant for another batch need a new tester.
/// </summary>
public class GrapeBatchCompatibilityTester
{
    private readonly IDalApports dal;
    private readonly GrapeBatchInfo batch;
    /// <summary>
    /// Null until a Validate overload first runs. GetSurface, CheckRecipients and
    /// GetCharacteristicMixingSettings dereference it with the null-forgiving operator, so they
    /// must only be reached through Validate.
    /// </summary>
    private GrapeBatchWeighingControlSettings? controlSettings;
    
    public GrapeBatchCompatibilityTester(IDalApports dal, GrapeBatchInfo batch)
    {
        this.dal = dal;
        this.batch = batch;
    }


    /// <summary>
    /// Settings must be loaded before CreateDeliverySettings, because GetSurface reads
    /// VintageOrigin from them. The delegated overload then finds them already set and skips its
    /// own load.
    /// </summary>
    public async Task<ValidationResult> Validate(WeighingDetailLineInfo line)
    {
        if (controlSettings == null)
        {
            controlSettings = await ParametersHandler.GetInstance(dal.Tenant).GetGrapeBatchWeighingControlSettings();
        }
        
        var delivery = await CreateDeliverySettings(line);
        return await Validate(delivery);
    }


    /// <summary>
    /// The third record is fetched by the header's harvester code only to read TYPLIV_TI. That
    /// value becomes HarvesterKind, which CheckCharacteristics compares with the batch delivery
    /// type description.
    /// </summary>
    private async Task<DeliverySettings> CreateDeliverySettings(WeighingDetailLineInfo line)
    {
        var thirdManager = ManagerFactory.GetManager<IThirdManager>();
        var third = await thirdManager.GetByCode(dal.Dal, new ThirdPk {Code = line.Header.Harvester}).GetObjectAsync();
        
        var surface = await this.GetSurface(line);

        // Vintage holds the surface's commune code (CODCOM_CO), not a year; CheckCharacteristics
        // compares it with batch.Town. Weight is converted from the ventilation's net weight to
        // decimal.
        return new DeliverySettings
        {
            Third = line.Header.Harvester,
            Part = line.Ventilation.VentilationType,
            Harvester = line.Ventilation.Harvester,
            HarvesterKind = third.TYPLIV_TI,
            GrapeVariety = line.Palette.GrapeVariety,
            Vintage = surface.CODCOM_CO,
            Recipient = line.Ventilation.Recipient,
            Ranking = line.Ventilation.Ranking,
            Product = line.Ventilation.Product,
            Weight = (decimal)line.Ventilation.NetWeight
        };
    }

    /// <summary>
    /// Year always comes from the header. With the DutiesTown origin the key uses the header
    /// harvester and the ventilation's duty surface identifier. Otherwise it uses the palette's
    /// harvest surface third and identifier, so the same line can resolve to a different surface
    /// under each setting.
    /// </summary>
    private async Task<psurfac> GetSurface(WeighingDetailLineInfo line)
    {
        var surfaceManager = ManagerFactory.GetManager<ISurfaceManager>();
        psurfac? surface;
        if (controlSettings!.VintageOrigin == MixingControlVintageOrigin.DutiesTown)
        {
            surface = await surfaceManager.GetByCode(dal.Dal, new SurfacePk
            {
                Year = line.Header.Year,
                Harvester = line.Header.Harvester,
                Identifier = line.Ventilation.DutySurfaceIdentifier
            }).GetObjectAsync();
        }
        else
        {
            surface = await surfaceManager.GetByCode(dal.Dal, new SurfacePk
            {
                Year = line.Header.Year,
                Harvester = line.Palette.HarvestSurfaceThird,
                Identifier = line.Palette.HarvestSurfaceIdentifier
            }).GetObjectAsync();
        }

        return surface;
    }

    /// <summary>
    /// All three checks always run and write into the same result, so one delivery can collect
    /// recipient, characteristic and mixing messages together. This overload is public so a caller
    /// can validate a prepared DeliverySettings without a weighing line.
    /// </summary>
    public async Task<ValidationResult> Validate(DeliverySettings delivery)
    {
        if (controlSettings == null)
        {
            controlSettings = await ParametersHandler.GetInstance(dal.Tenant).GetGrapeBatchWeighingControlSettings();
        }

        var result = new ValidationResult();

        await CheckRecipients(delivery, result);

        CheckCharacteristics(delivery, result);

        await CheckMixing(delivery, result);

        return result;
    }
    
    /// <summary>
    /// All members are required, so a caller of the public Validate must set every one.
    /// CheckRecipients and CheckCharacteristics treat a null or empty string as "not set" and skip
    /// the related test.
    /// </summary>
    public class DeliverySettings
    {
        public required string Third { get; set; }
        /// <summary>
        /// Part takes the ventilation type; GetPartLabel turns it into the word shown in recipient
        /// messages.
        /// </summary>
        public required string Part { get; set; }
        public required string Harvester { get; set; }
        public required string HarvesterKind { get; set; }
        public required string GrapeVariety { get; set; }
        public required string Vintage { get; set; }
        public required string Ranking { get; set; }
        public required string Product { get; set; }
        public required string Recipient { get; set; }
        public required decimal Weight { get; set; }
    }
    
    /// <summary>
    /// Returns without any message when the delivery has no recipient, when the weighing settings
    /// disable recipients, or when the recipient is already recorded on the batch. Otherwise the
    /// mode and the DESTEL rules decide the outcome, and at most one message is added.
    /// </summary>
    private async Task CheckRecipients(DeliverySettings delivery, ValidationResult result)
    {
        if (string.IsNullOrEmpty(delivery.Recipient))
        {
            return;
        }

        // Weighing settings are fetched on every call, unlike controlSettings, which is cached in
        // the field.
        var parameterSettings = await ParametersHandler.GetInstance(dal.Tenant).GetWeighingSettings();

        if (!parameterSettings.WithRecipients)
        {
            return;
        }
        
        // An empty MixedMarc.BatchType makes the recipient rule apply to batches of every delivery
        // type.
        if (EnumHelper.Description(batch.DeliveryType) == this.controlSettings!.MixedMarc.BatchType ||
            controlSettings.MixedMarc.BatchType == string.Empty)
        {
            var recipientManager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();
            var exists = await recipientManager.CheckIfExistsAsync(dal.Dal, new GrapesBatchRecipientPk {Year = batch.Year, Center = batch.Center, BatchNumber = batch.Number, Recipient = delivery.Recipient});
            
            // Le destinataire d'engament est référencé dans le lot
            if (exists)
            {
                return;
            }

            // Le destinataire d'engagement n'est pas référencé, on check s'il ne peut par hasard pas être affecté à tous les destinataires
            if (this.controlSettings.MixedMarc.Mode == ControlMode.Forbidden)
            {
                result.AddFailure(new ValidationFailure($"Contrôle destinataire sur le lot {GetPartLabel(delivery.Part)} {batch.Number} : le destinataire d'engagement {delivery.Recipient} n'est pas référencé sur le lot"));
                return;
            }
            
            // DESTEL records act as exclusivity rules, and finding one ends the check with a
            // failure. This first query looks for a record whose origin is this recipient and
            // whose destination is empty, meaning the recipient may only join a batch carrying the
            // same recipient.
            var authorizationManager = ManagerFactory.GetManager<IMixingAuthorizationManager>();

            var options = new FindOptions
            {
            }.Where(Criteria.Equals(PmelangFields.TYPDON_MG, "DESTEL"))
                .And(Criteria.Equals(PmelangFields.ORG001_MG, delivery.Recipient))
                .And(Criteria.Equals(PmelangFields.DST001_MG, string.Empty));

            var authorized = await authorizationManager.CheckIfExistsAsync(dal.Dal, options);

            if (authorized)
            {
                result.AddFailure(new ValidationFailure($"Contrôle destinataire sur le lot {GetPartLabel(delivery.Part)} {batch.Number} : le destinataire d'engagement {delivery.Recipient} ne peut pas être affecté qu'au même destinataire de lot"));
                return;
            }

            // Each batch recipient is tested against two rules. The first is a record with an
            // empty origin, meaning that batch recipient accepts only an identical commitment
            // recipient. The second is a record naming this exact origin and destination pair. The
            // first hit returns, so only one of these messages can appear.
            var batchRecipients = await GetBatchRecipients();

            foreach (var batchRecipient in batchRecipients)
            {
                options = new FindOptions
                {
                }.Where(Criteria.Equals(PmelangFields.TYPDON_MG, "DESTEL"))
                    .And(Criteria.Equals(PmelangFields.ORG001_MG, string.Empty))
                    .And(Criteria.Equals(PmelangFields.DST001_MG, batchRecipient.DESTIN_XX));

                authorized = await authorizationManager.CheckIfExistsAsync(dal.Dal, options);
                
                if (authorized)
                {
                    result.AddFailure(new ValidationFailure($"Contrôle destinataire sur le lot {GetPartLabel(delivery.Part)} {batch.Number} : le destinataire de lot {batchRecipient.DESTIN_XX} ne peut recevoir qu'un destinataire d'engagement identique"));
                    return;
                }
                
                options = new FindOptions
                {
                }.Where(Criteria.Equals(PmelangFields.TYPDON_MG, "DESTEL"))
                    .And(Criteria.Equals(PmelangFields.ORG001_MG, delivery.Recipient))
                    .And(Criteria.Equals(PmelangFields.DST001_MG, batchRecipient.DESTIN_XX));

                authorized = await authorizationManager.CheckIfExistsAsync(dal.Dal, options);
                
                if (authorized)
                {
                    result.AddFailure(new ValidationFailure($"Contrôle destinataire sur le lot {GetPartLabel(delivery.Part)} {batch.Number} : le destinataire d'engagement {delivery.Recipient} ne peut pas être affecté au destinataire de lot {batchRecipient.DESTIN_XX}"));
                    return;
                }
            }

            // Reached only when no DESTEL rule matched. AuthorizedWithMessage adds a warning and
            // AuthorizedWithConfirmation a failure. Forbidden already returned above, and any
            // other mode adds nothing.
            var message = $"Le destinataire d'engagement {delivery.Recipient} n'est pas référencé dans le lot {GetPartLabel(delivery.Part)} {batch.Number}";
            switch (this.controlSettings.MixedMarc.Mode)
            {
                case ControlMode.AuthorizedWithMessage:
                    result.AddFailure(new ValidationFailure(message, FailureLevel.Warning));
                    break;
                case ControlMode.AuthorizedWithConfirmation:
                    result.AddFailure(new ValidationFailure(message, FailureLevel.Failure));
                    break;
            }
        }
    }

    /// <summary>
    /// Only recipients of this batch (same year, center and number) whose QTEPRE_XX is greater than
    /// zero are returned. Rows at zero or below are therefore not tested against DESTEL rules.
    /// </summary>
    private async Task<IList<pbplotd>> GetBatchRecipients()
    {
        var recipientManager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();

        var recipientsOptions = new FindOptions
        {
        }.Where(Criteria.Equals(PbplotdFields.ANNEEV_XX, batch.Year))
            .And(Criteria.Equals(PbplotdFields.CODCEN_CN, batch.Center))
            .And(Criteria.Equals(PbplotdFields.NUMLOT_LO, batch.Number))
            .And(Criteria.Greater(PbplotdFields.QTEPRE_XX, 0));
        
        return await recipientManager.GetAllAsync(dal.Dal, recipientsOptions);
    }

    /// <summary>
    /// "M" gives livreur and "B" gives bailleur; any other value, empty included, also gives
    /// livreur.
    /// </summary>
    private string GetPartLabel(string part)
    {
        switch (part)
        {
            case "M": return "livreur";
            case "B": return "bailleur";
            default: return "livreur";
        }
    }
    

    /// <summary>
    /// The four comparisons are independent, so a line may add up to four messages. Each is skipped
    /// when the delivery value is null or empty. On a mismatch, Forbidden adds a failure at the
    /// default level, AuthorizedWithMessage a warning and AuthorizedWithConfirmation a failure; any
    /// other mode adds nothing.
    /// </summary>
    private void CheckCharacteristics(DeliverySettings delivery, ValidationResult result)
    {
        var characteristicSettings = this.GetCharacteristicMixingSettings();

        // Equals is an ordinal, case-sensitive comparison, so codes differing only by case count
        // as different.
        if (!string.IsNullOrEmpty(delivery.GrapeVariety) && !delivery.GrapeVariety.Equals(batch.GrapeVariety))
        {
            switch (characteristicSettings.GrapeVariety)
            {
                case ControlMode.Forbidden:
                    result.AddFailure(new ValidationFailure("Le cépage de la ligne (" + delivery.GrapeVariety + ") est incompatible avec celui du lot " + batch.Number));
                    break;
                case ControlMode.AuthorizedWithMessage:
                    result.AddFailure(new ValidationFailure($"Le cépage de la ligne ({delivery.GrapeVariety}) est différent de celui du lot {batch.Number} ({batch.GrapeVariety})", FailureLevel.Warning));
                    break;
                case ControlMode.AuthorizedWithConfirmation:
                    result.AddFailure(new ValidationFailure($"Le cépage de la ligne ({delivery.GrapeVariety}) est différent de celui du lot {batch.Number} ({batch.GrapeVariety})", FailureLevel.Failure));
                    break;
            }
        }

        if (!string.IsNullOrEmpty(delivery.Product) && !delivery.Product.Equals(batch.Product))
        {
            switch (characteristicSettings.Product)
            {
                case ControlMode.Forbidden:
                    result.AddFailure(new ValidationFailure("Le produit de la ligne (" + delivery.Product + ") est incompatible avec celui du lot " + batch.Number));
                    break;
                case ControlMode.AuthorizedWithMessage:
                    result.AddFailure(new ValidationFailure($"Le produit de la ligne ({delivery.Product}) est différent de celui du lot {batch.Number} ({batch.Product})", FailureLevel.Warning));
                    break;
                case ControlMode.AuthorizedWithConfirmation:
                    result.AddFailure(new ValidationFailure($"Le produit de la ligne ({delivery.Product}) est différent de celui du lot {batch.Number} ({batch.Product})", FailureLevel.Failure));
                    break;
            }
        }

        // The line's commune code, taken from the surface, is compared with the batch town.
        if (!string.IsNullOrEmpty(delivery.Vintage) && !delivery.Vintage.Equals(batch.Town))
        {
            switch (characteristicSettings.Vintage)
            {
                case ControlMode.Forbidden:
                    result.AddFailure(new ValidationFailure("La commune de la ligne (" + delivery.Vintage + ") est incompatible avec celle du lot " + batch.Number));
                    break;
                case ControlMode.AuthorizedWithMessage:
                    result.AddFailure(new ValidationFailure($"La commune de la ligne ({delivery.Vintage}) est différente de celle du lot {batch.Number} ({batch.Town})", FailureLevel.Warning));
                    break;
                case ControlMode.AuthorizedWithConfirmation:
                    result.AddFailure(new ValidationFailure($"La commune de la ligne ({delivery.Vintage}) est différente de celle du lot {batch.Number} ({batch.Town})", FailureLevel.Failure));
                    break;
            }
        }

        // The third's TYPLIV_TI code is compared with the enum description text of the batch
        // delivery type, so both must use the same spelling to match.
        if (!string.IsNullOrEmpty(delivery.HarvesterKind) && !delivery.HarvesterKind.Equals(EnumHelper.Description(batch.DeliveryType)))
        {
            switch (characteristicSettings.Vintage)
            {
                case ControlMode.Forbidden:
                    result.AddFailure(new ValidationFailure("Le type de livraison de la ligne (" + delivery.HarvesterKind + ") est incompatible avec celle du lot " + batch.Number));
                    break;
                case ControlMode.AuthorizedWithMessage:
                    result.AddFailure(new ValidationFailure($"Le type de livraison de la ligne ({delivery.HarvesterKind}) est différent de celui du lot {batch.Number} ({EnumHelper.Description(batch.DeliveryType)})", FailureLevel.Warning));
                    break;
                case ControlMode.AuthorizedWithConfirmation:
                    result.AddFailure(new ValidationFailure($"Le type de livraison de la ligne ({delivery.HarvesterKind}) est différent de celui du lot {batch.Number} ({EnumHelper.Description(batch.DeliveryType)})", FailureLevel.Failure));
                    break;
            }
        }
    }

    /// <summary>
    /// Fetches PESLOT rules that apply to this batch. A rule applies when each of its destination
    /// fields equals the batch's product, grape variety or delivery type description, or is empty.
    /// For example, a rule with DST001_MG equal to the batch product and DST002_MG and DST003_MG
    /// empty applies to every batch with that product.
    /// </summary>
    private async Task CheckMixing(DeliverySettings delivery, ValidationResult result)
    {
        var authorizationManager = ManagerFactory.GetManager<IMixingAuthorizationManager>();

        var options = new FindOptions
        {
        }.Where(Criteria.Equals(PmelangFields.TYPDON_MG, "PESLOT"))
            .And(Criteria.Or(Criteria.Equals(PmelangFields.DST001_MG, batch.Product), Criteria.Equals(PmelangFields.DST001_MG, string.Empty)))
            .And(Criteria.Or(Criteria.Equals(PmelangFields.DST002_MG, batch.GrapeVariety), Criteria.Equals(PmelangFields.DST002_MG, string.Empty)))
            .And(Criteria.Or(Criteria.Equals(PmelangFields.DST003_MG, EnumHelper.Description(batch.DeliveryType)), Criteria.Equals(PmelangFields.DST003_MG, string.Empty)));

        var controls = await authorizationManager.GetAllAsync(dal.Dal, options);

        // Iteration stops at the first rule whose origin matches the line, so the mixing check
        // adds at most one failure.
        foreach (var control in controls)
        {
            if (!this.DoCheckMixing(delivery, control, result))
            {
                break;
            }
        }
    }
    
    /// <summary>
    /// En fonction du contrôle de mélange, on peut valider la authorisation du mélange
    /// </summary>
    /// <returns>false lorsque le contrôle arrête</returns>
    private bool DoCheckMixing(DeliverySettings delivery, pmelang control, ValidationResult vr)
    {
        // Each empty origin field matches any value. A non-empty one must equal, in order, the
        // delivery's product, ranking, grape variety and recipient. For example, a rule with
        // ORG001_MG "P1" and the other origin fields empty blocks any line whose product is "P1".
        if (string.IsNullOrEmpty(control.ORG001_MG) || (!string.IsNullOrEmpty(control.ORG001_MG) && string.Equals(delivery.Product, control.ORG001_MG)))
        {
            if (string.IsNullOrEmpty(control.ORG002_MG) || (!string.IsNullOrEmpty(control.ORG002_MG) && string.Equals(delivery.Ranking, control.ORG002_MG)))
            {
                if (string.IsNullOrEmpty(control.ORG003_MG) || (!string.IsNullOrEmpty(control.ORG003_MG) && string.Equals(delivery.GrapeVariety, control.ORG003_MG)))
                {
                    if (string.IsNullOrEmpty(control.ORG004_MG) || (!string.IsNullOrEmpty(control.ORG004_MG) && string.Equals(delivery.Recipient, control.ORG004_MG)))
                    {
                        // The message lists only the non-empty origin fields, then the non-empty
                        // destination fields. For the "P1" rule with DST002_MG "V", the text reads
                        // "Vous ne pouvez pas mélanger une ligne: Produit=P1 dans un lot
                        // Cépage=V".
                        StringBuilder message = new StringBuilder();
                        message.Append("Vous ne pouvez pas mélanger une ligne: ");
                        if (!string.IsNullOrEmpty(control.ORG001_MG))
                        {
                            message.Append("Produit=").Append(control.ORG001_MG);
                        }
                        if (!string.IsNullOrEmpty(control.ORG002_MG))
                        {
                            message.Append("Classement=").Append(control.ORG002_MG);
                        }
                        if (!string.IsNullOrEmpty(control.ORG003_MG))
                        {
                            message.Append("Cépage=").Append(control.ORG003_MG);
                        }
                        if (!string.IsNullOrEmpty(control.ORG004_MG))
                        {
                            message.Append("Destinataire=").Append(control.ORG004_MG);
                        }
                        message.Append(" dans un lot ");
                        if (!string.IsNullOrEmpty(control.DST001_MG))
                        {
                            message.Append("Produit=").Append(control.DST001_MG);
                        }
                        if (!string.IsNullOrEmpty(control.DST002_MG))
                        {
                            message.Append("Cépage=").Append(control.DST002_MG);
                        }
                        if (!string.IsNullOrEmpty(control.DST003_MG))
                        {
                            message.Append("Type=").Append(control.DST003_MG);
                        }

                        // Added at the default failure level; returning false stops CheckMixing
                        // from testing further rules.
                        vr.AddFailure(new ValidationFailure(message.ToString()));
                        return false;
                    }
                }
            }
        }

        // A rule that does not match the line adds nothing and lets CheckMixing try the next rule.
        return true;
    }

    /// <summary>
    /// Only StandardBatch uses the standard mixing settings; every other batch type falls through
    /// to the waiting batch settings.
    /// </summary>
    private CharacteristicMixingSettings GetCharacteristicMixingSettings()
    {
        if (batch.BatchType == BatchType.StandardBatch)
        {
            return this.controlSettings!.StandardBatchMixing;
        }

        return this.controlSettings!.WaitingBatchMixing;
    }
}
