/*
 * Checks a chaptalization patch before it is applied, collecting the problems it finds into the
 * supplied ValidationResult rather than stopping at the first. Field checks on the patch come
 * first. Then the movement named by the patch is loaded to check that its site is authorized, and
 * the chaptalization detail for that movement is loaded. With the detail found, the liquor tank
 * must be on the same site as the detail's tank, the validation instant must fall after the
 * detail's date and before the configured harvest end, and the tank must hold at least the patch
 * volume.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Laboratory;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Laboratory.Chaptalization;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Laboratory.Chaptalization
{
    public class ChaptalizationPatchUpdateValidator : AbstractAsyncValidator<ChaptalizationPatchModel>
    {
        /// <summary>
        /// Serves both as the data layer passed to every manager call and as the source of the
        /// tenant used to read application parameters.
        /// </summary>
        private readonly IDalCuverie dal;

        public ChaptalizationPatchUpdateValidator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// When obj is null, the first branch adds the empty-patch failure and the later movement
        /// check adds the missing-movement failure, so a null patch yields both failures.
        /// </summary>
        protected override async Task DoValidation(ChaptalizationPatchModel obj, ValidationResult result,
            System.Threading.CancellationToken cancellationToken = default)
        {
            if (obj != null)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), obj?.MovementNumber, nameof(obj.MovementNumber),
                    "Le numéro de mouvement est obligatoire");

                Validation.Check(result, Conditions.IsRequired<string>(), obj?.LiquorWineTank,
                    nameof(obj.LiquorWineTank), "La cuve de liqueur est obligatoire");
                // The existence lookup runs only when a tank code is present, so a missing code is
                // reported only by the required check above.
                if (!string.IsNullOrEmpty(obj?.LiquorWineTank))
                {
                    await Validation.CheckAsync(result,
                        new DataExistsCondition<cuve>(dal.Dal),
                        new Data.Entities.Manager.Tank.TankPk { Code = obj?.LiquorWineTank }, nameof(obj.LiquorWineTank), "La cuve de liqueur n'existe pas");
                }


                Validation.Check(result, Conditions.IsRequired<decimal>(), () => obj.Volume,
                    "Le volume est obligatoire");
                
                Validation.Check(result, Conditions.IsRequired<DateTime>(), (DateTime)obj?.ValidationInstant!, nameof(obj.ValidationInstant),
                    "Date et heure de validation sont obligatoires");
            }
            else
            {
                result.AddFailure(new ValidationFailure("Le patch ne contient aucune donnée"));
            }

            // Every database check below depends on the movement number; without one they are all
            // skipped and only the failure at the end is recorded.
            if (obj?.MovementNumber != null)
            {
                var movement =
                    await ManagerFactory.GetManager<IMovementManager>()
                    .GetByCode(dal.Dal, new MovementPk { Identifier = obj.MovementNumber })
                    .GetObjectAsync();

                // The site check needs the movement's site code, so a movement that is not found
                // skips it without adding a failure of its own.
                if (movement != null)
                {
                    await CheckAsync(result,
                        new SiteAuthorizedCondition(dal),
                        movement.CODSIT_SE, "CodeSite", "Le site est interdit");
                }


                // The detail is found with the same movement-number criterion the worker uses when
                // updating, so both read the same row.
                var chaptalizationDetail =
                    await ManagerFactory.GetManager<IChaptalizationDetailManager>().GetQuery(dal.Dal,
                        new ChaptalizationUpdateWorker(this.dal).CreateFindOptions(obj?.MovementNumber))
                    .FirstOrDefaultAsync();

                //assert entity exists :0
                if (chaptalizationDetail != null)
                {
                    // An unknown liquor tank has its existence failure recorded above and is not
                    // checked further.
                    var tankManager = ManagerFactory.GetManager<ITankManager>();
                    var locManager = ManagerFactory.GetManager<ILocationManager>();
                    var fromTank =
                        await tankManager.GetByCode(dal.Dal, new TankPk { Code = chaptalizationDetail.CODCUV_CU })
                            .GetObjectAsync();
                    var fromTankLocation = await locManager.GetByCode(dal.Dal, new LocationPk { Code = fromTank.CODLIE_LI })
                        .GetObjectAsync();
                    //controle des sites


                    var towTank =
                        await tankManager.GetByCode(dal.Dal, new TankPk { Code = obj?.LiquorWineTank })
                            .GetObjectAsync();
                    // Returning here skips every remaining check, including the date and harvest
                    // checks that do not depend on the liquor tank.
                    if (towTank == null) return;
                    var toTankLocation = await locManager.GetByCode(dal.Dal, new LocationPk { Code = towTank.CODLIE_LI })
                        .GetObjectAsync();
                    // The liquor tank must be on the site of the detail's own tank: a detail tank
                    // located on site A and a liquor tank located on site B adds a failure that
                    // names site A.
                    if (toTankLocation.CODSIT_SE != fromTankLocation.CODSIT_SE)
                    {
                        result.AddFailure(new ValidationFailure(
                            $"La cuve {obj?.LiquorWineTank} ne fait pas partie du site {fromTankLocation.CODSIT_SE}"));
                    }

                    // The request instant is built from the detail's DATDEC_CH date and HEUDEC_CH
                    // time, and the patch's validation instant must be greater than it.
                    var chaptDate = MappingTools.MakeDateTime(chaptalizationDetail.DATDEC_CH,
                        chaptalizationDetail.HEUDEC_CH).Value;
                    Validation.Check(result, Conditions.IsGreaterThan(chaptDate), (DateTime)obj?.ValidationInstant!,
                        nameof(obj.ValidationInstant),
                        "La date de chaptalisation " + obj?.ValidationInstant +
                        " doit être supérieure à la date de création de la demande " + chaptDate);
                    //control chaptalization se fait avant la date de fin de vendange
                    ApplicationParameters calculParameters = ParametersHandler.GetInstance(dal.Tenant);

                    var harvestEndDate = await calculParameters.GetHarvestEndDate();
                    // With no harvest end configured, no instant is past it.
                    Validation.Check(result, Conditions.IsLessThan(harvestEndDate ?? DateTime.MaxValue),
                        (DateTime)obj?.ValidationInstant!,
                        nameof(obj.ValidationInstant),
                        "La date de chaptalisation " + obj?.ValidationInstant +
                        " doit être inférieure à la date de fin de vendange " + harvestEndDate.GetValueOrDefault());

                    //contrôle du volume de la cuve de liqueur
                    var winetankProvider = new WineTankInformationsProvider(dal);
                    // The tank's volumes are taken as of the patch's validation instant, not as of
                    // the current time.
                    var informationsAtDate =
                        await winetankProvider.GetInformationsAtDate(obj?.LiquorWineTank, obj?.ValidationInstant);
                    // The parameter decides whether movements that are not yet valid count. With a
                    // patch volume of 500, 400 from valid movements and 600 from all movements,
                    // the check passes when the parameter is on and fails when it is off.
                    var considerMovement = await calculParameters.WithNonValidVolumes();
                    var considerVolume = considerMovement ? informationsAtDate.VolumeAllMovements : informationsAtDate.VolumeValidMovements;
                    if (obj?.Volume > considerVolume)
                    {
                        result.AddFailure(new ValidationFailure(
                            $"le volume de la cuve {obj?.LiquorWineTank} est inférieur au volume nécessaire pour la chaptalisation "));
                    }
                }
                else
                {
                    // A missing detail is recorded as a failure rather than thrown, so the caller
                    // sees it alongside the other failures.
                    result.AddFailure(new ValidationFailure(
                        $"Le détail chaptalisation associé au mouvement {obj?.MovementNumber} n'existe pas"));
                }
            }
            else
            {
                result.AddFailure(new ValidationFailure("Le numéro de mouvement est obligatoire"));
            }
        }
    }
}
