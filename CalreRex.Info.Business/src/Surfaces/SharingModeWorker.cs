/*
 * Maintains sharing modes and keeps each one paired with a counterpart record for the other party.
 * Before creation and update, PrepareObject derives the provided object's code, label, duties
 * mode, line type and order from its property type. It also builds the counterpart as a clone that
 * holds the complementary share. After creation or update PrepareObject runs again, and when the
 * prepared object carries a counterpart code, the counterpart is either inserted or mapped onto
 * the previously linked record and saved. After deletion the linked counterpart is removed, and
 * deletion is refused while the code is still referenced in three related tables.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Info.Business.Worker;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Text;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;

namespace CalreRex.Info.Business.Surfaces;

public class SharingModeWorker : BasicApportsDataWorker<SharingModeInfo, pmexplo>
{
    public SharingModeWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
        OptionName = "PS_MEXPLO";
        ApplicationName = "VITPRE";
    }

    protected override async Task BeforeCreation(SharingModeInfo newObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        await PrepareObject(newObject);
    }

    protected override async Task AfterCreation(SharingModeInfo newObject, pmexplo raw,
        SharingModeInfo providedObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        // PrepareObject runs again here and overwrites OtherPartCode before the check, so the
        // counterpart is inserted only when the prepared object ends up with a non-empty
        // counterpart code, which the clearing in PrepareObject limits to corporation share types.
        var sharingMode = await PrepareObject(newObject);
        if (!string.IsNullOrEmpty(newObject.OtherPartCode) && sharingMode != null)
        {
            // The counterpart returned by PrepareObject is mapped to a new raw record and inserted
            // through the manager rather than through this worker.
            var rawOtherPart = MapperFacade.Map<SharingModeInfo, pmexplo>(sharingMode);
            var manager =
                ManagerFactory.GetManager<ISharingModeManager>();
            await manager.CreateAsync(dal.Dal, rawOtherPart);
        }
    }

    protected override async Task BeforeUpdate(SharingModeInfo providedObject,
        UpdateContext updateContext,
        CancellationToken cancellationToken = new CancellationToken())
    {
        await PrepareObject(providedObject);
    }

    protected override async Task AfterUpdate(SharingModeInfo newObject, pmexplo newData, UpdateContext updateContext,
        SharingModeInfo providedObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        // The counterpart is rebuilt from the provided object after the update, so its code and
        // complementary share follow any change to the main record.
        var bailleurInfo = await PrepareObject(providedObject);
        if (!string.IsNullOrEmpty(newObject.OtherPartCode) && bailleurInfo != null)
        {
            var manager =
                ManagerFactory.GetManager<ISharingModeManager>();
            // The stored counterpart is found through the counterpart code held before the update,
            // because a changed share gives a new code; mapping with UpdateMappingContext copies
            // the new values onto that loaded record before it is saved.
            var previous = await manager.GetByCode(dal.Dal,
                new SharingModePk { Code = updateContext.PreviousObject.OtherPartCode }).GetObjectAsync();
            var other = MapperFacade.Map<SharingModeInfo, pmexplo>(bailleurInfo, new UpdateMappingContext<pmexplo>(previous));

            await manager.UpdateAsync(dal.Dal, other);
        }
    }

    /// <summary>
    /// Mutates the given object in place with its derived fields and returns a separate counterpart
    /// object, and each of the two ends up pointing at the other through OtherPartCode.
    /// </summary>
    private async Task<SharingModeInfo> PrepareObject(SharingModeInfo metayer)
    {
        var pr = new PropertyTypeWorker((IDalApports)dal, dalBase);
        var propertyType = await pr.GetByCode(new PropertyTypeKey
        {
            Code = metayer.PropertyType
        });

        //Recupere les infos du type de partage pour le bailleur

        var bailleurType = (SharingModeInfo)metayer.Clone();
        // The counterpart is cloned before any derived field is set. It then takes the
        // complementary share and keeps the original share as its own other part, so a rate of 1/3
        // gives the counterpart 2/3 and a percentage of 30 gives 70.
        metayer.OtherPartComputation = SetOtherPartComputation(metayer.Computation, metayer.Type);
        bailleurType.Computation = metayer.OtherPartComputation;
        bailleurType.OtherPartComputation = metayer.Computation;

        switch (metayer.Type)
        {
            case SharingType.None:
                metayer.Code = propertyType.Code;
                metayer.Label = propertyType.Label;
                metayer.Order = propertyType.Order;
                // A free mode takes the property type's code, label and order; only the landowner
                // copy has its label and property type cleared, as it holds no share.
                bailleurType.Label = "";
                bailleurType.PropertyType = "";
                // Without a rights code, the duties sharing mode falls back to the property type's
                // own code.
                if (propertyType.RightsCode == "")
                {
                    metayer.DutiesSharingMode = propertyType.Code;
                }
                else
                {
                    metayer.DutiesSharingMode = propertyType.RightsCode;
                }

                break;
            case SharingType.Rate:
                // A rate code is the property type code, then the type description, then the
                // dividend and divider separated by a slash, and the label is the short label
                // followed by the fraction.
                metayer.Code = string.Format("{0:00}{1:0}", propertyType.Code, metayer.Type.Description());
                metayer.Code = string.Format("{0}{1:00}/{2:00}", metayer.Code, metayer.Computation.Dividend,
                    metayer.Computation.Divider);
                metayer.Label = string.Format("{0} {1} / {2}", propertyType.ShortLabel, metayer.Computation.Dividend,
                    metayer.Computation.Divider);

                // The counterpart uses the property type's share code instead of its code, and a
                // fixed prefix instead of the short label in its label.
                bailleurType.Code = string.Format("{0:00}{1:0}", propertyType.ShareCode, metayer.Type.Description());
                bailleurType.Code = string.Format("{0}{1:00}/{2:00}", bailleurType.Code, bailleurType.Computation.Dividend,
                    bailleurType.Computation.Divider);
                bailleurType.Label = string.Format("{0} {1} / {2}", "Baillage", bailleurType.Computation.Dividend,
                    bailleurType.Computation.Divider);
                break;
            case SharingType.Percent:
                metayer.Code = propertyType.Code + metayer.Type.Description();
                metayer.Code = string.Format("{0:00}{1:0}", propertyType.Code, metayer.Type.Description());
                // The whole part and the hundredths of the remainder after % 1 are formatted
                // separately, so 65.5 yields 65-50 and 65 yields 65-00.
                metayer.Code = string.Format("{0}{1:00}-{2:00}", metayer.Code, Math.Floor(metayer.Computation.Percentage),
                    metayer.Computation.Percentage % 1 * 100);
                metayer.Label = string.Format("{0} {1} %", propertyType.ShortLabel,
                    metayer.Computation.Percentage);

                // The counterpart code is built the same way from its complementary percentage, so
                // a 30 % share gives the counterpart code ending in 70-00.
                bailleurType.Code = string.Format("{0:00}{1:0}", propertyType.ShareCode, metayer.Type.Description());
                bailleurType.Code = string.Format("{0}{1:00}-{2:00}", bailleurType.Code,
                    Math.Floor(bailleurType.Computation.Percentage),
                    bailleurType.Computation.Percentage % 1 * 100);
                bailleurType.Label = string.Format("{0} {1} %", "Baillage",
                    bailleurType.Computation.Percentage);
                break;
        }

        // For rate and percentage modes both records take the same duties sharing mode. That is
        // the main code when the property type is a corporation or has no separate rights code,
        // and the rights code otherwise.
        if (metayer.Type != SharingType.None)
        {
            if (propertyType.ShareType == PropertyTypeInfo.PropertyShareType.Corporation || propertyType.RightsCode == "" ||
                propertyType.RightsCode == propertyType.Code)
            {
                metayer.DutiesSharingMode = metayer.Code;
                bailleurType.DutiesSharingMode = metayer.Code;
            }
            else
            {
                metayer.DutiesSharingMode = propertyType.RightsCode;
                bailleurType.DutiesSharingMode = propertyType.RightsCode;
            }
        }

        // Outside corporation share types no counterpart is kept: its code is emptied, so the main
        // object's OtherPartCode ends up empty and the creation and update hooks skip the
        // counterpart.
        if (propertyType.ShareType != PropertyTypeInfo.PropertyShareType.Corporation)
        {
            bailleurType.Code = "";
            bailleurType.Label = "";
            metayer.OtherPartCode = "";
            bailleurType.PropertyType = "";
        }

        // Short labels are the label cut to 15 characters, and Order is set again so that rate and
        // percentage modes also take the property type's order.
        metayer.ShortLabel = metayer.Label.Truncate(15);
        metayer.LineType = Info.Model.Surfaces.SurfaceLineType.Bailleur;
        metayer.ActiveData = true;
        metayer.Order = propertyType.Order;
        // The two records get opposite line types, and each stores the other's code, which
        // AfterUpdate and AfterDeletion use to find the linked record.
        metayer.OtherPartCode = bailleurType.Code;

        bailleurType.ShortLabel = bailleurType.Label.Truncate(15);
        bailleurType.LineType = Info.Model.Surfaces.SurfaceLineType.Metayer;
        bailleurType.ActiveData = true;
        bailleurType.Order = propertyType.Order;
        bailleurType.OtherPartCode = metayer.Code;
        return bailleurType;
    }

    /// <summary>
    /// Returns the complementary share, or all zeros when the type is None or the input is out of
    /// range. A rate needs 0 &lt; dividend &lt; divider, so 3/8 gives 5/8. A percentage must lie
    /// strictly between 0 and 100 and is rounded to two decimals, so 30.25 gives 69.75.
    /// </summary>
    private SharingComputation SetOtherPartComputation(SharingComputation originSharingComputation, SharingType type)
    {
        var otherPartComputation = new SharingComputation { Dividend = 0, Divider = 0, Percentage = 0 };
        switch (type)
        {
            case SharingType.Rate:
                if (originSharingComputation.Divider > 0 && originSharingComputation.Dividend > 0 &&
                    originSharingComputation.Divider > originSharingComputation.Dividend)
                {
                    otherPartComputation.Dividend = originSharingComputation.Divider - originSharingComputation.Dividend;
                    otherPartComputation.Divider = originSharingComputation.Divider;
                }

                break;
            case SharingType.Percent:
                if (originSharingComputation.Percentage > 0 && originSharingComputation.Percentage < 100)
                {
                    otherPartComputation.Percentage = Math.Round((100 - originSharingComputation.Percentage), 2);
                }

                break;
        }

        return otherPartComputation;
    }

    protected override async Task AfterDeletion(SharingModeInfo previousObject,
        CancellationToken cancellationToken = new CancellationToken())
    {
        // Deletion cascades to the linked counterpart only when it is still found; a missing
        // record is skipped.
        if (!string.IsNullOrEmpty(previousObject.OtherPartCode))
        {
            var manager =
                ManagerFactory.GetManager<ISharingModeManager>();
            var other = await manager.GetByCode(dal.Dal, new SharingModePk { Code = previousObject.OtherPartCode })
                .GetObjectAsync();
            if (other != null)
            {
                await manager.DeleteAsync(dal.Dal, other);
            }
        }
    }

    protected override IAsyncValidator<SharingModeInfo> GetDeletionValidator()
    {
        // Deletion is refused while the code is still used. Harvest surfaces are checked on two
        // columns, then the parcel and delivery tables on one each, and each check passes a
        // description of its table for the message template.
        return new FuncAsyncValidator<SharingModeInfo>(async (obj, result) =>
        {
            var context = new ConstraintConditionContext<SharingModeInfo>()
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le mode d'exploitation est utilisé dans {0}",
                ColumnName = "Code"
            };
            await ConstraintConditionAsync<psurfac>(context, "les surfaces de récolte",
                (PsurfacFields.CODMEX_MX, x => x.Code));
            await ConstraintConditionAsync<psurfac>(context, "les surfaces de récolte",
                (PsurfacFields.DRCODE_MX, x => x.Code));
            await ConstraintConditionAsync<psurfpa>(context, "les parcelles d'encépagement",
                (PsurfpaFields.CODMEX_MX, x => x.Code));
            await ConstraintConditionAsync<papport>(context, "les apports",
                (PapportFields.SDMEXP_PP, x => x.Code));
        });
    }

    protected override IAsyncValidator<SharingModeInfo> GetValidator(UpdateContext updateContext)
    {
        // The previous object is null on creation, when no update context is given.
        return new SharingModeValidator((IDalApports)dal, updateContext?.PreviousObject);
    }
}
