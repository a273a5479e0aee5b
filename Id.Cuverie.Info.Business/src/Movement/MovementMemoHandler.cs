/*
 * Validates an incoming memo, then creates a memo record for its movement. For memo type "R", it
 * first compares the movement date with the done date and may change the status and add a warning
 * to the comment.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Common.Validation;
using BriroDor.Base;
namespace Id.Cuverie.Info.Business.Movement;

public class MovementMemoHandler(IDalCuverie dal)
{
    private readonly IDalCuverie dal = dal;


    public async Task SendMemo(Id.Cuverie.Model.Movement.Memo sentMemo)
    {
        // An invalid memo throws DataValidationException before anything is read or written.
        await ValidateMemo(sentMemo);

        // "ATR" is kept unless the date check below replaces it with "RAT".
        var status = "ATR";
        var comment = "";

        var mm = ManagerFactory.GetManager<IMovementManager>();
        if (sentMemo.MemoType == "R")
        {
            var mvt = await mm.GetByCode(dal.Dal, new MovementPk { Identifier = sentMemo.MvtId }).GetObjectAsync();
            // If the movement is not found, the date check is skipped and the memo is still
            // created with "ATR".
            if (mvt != null)
            {
                // Both dates must be yyyyMMdd strings; ParseExact throws FormatException
                // otherwise.
                var mvtDate = DateTime.ParseExact(mvt.DATMVT_MV, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                var doneDate = DateTime.ParseExact(sentMemo.DateDone, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                var diffDays = (doneDate - mvtDate).Days;
                // A gap of 0 to 7 days keeps "ATR". Done 8 days after the movement date, or any
                // day before it, gives "RAT".
                if (diffDays < 0 || diffDays > 7)
                {
                    status = "RAT";
                    comment = "Attention, il y a plus de 7 jours entre la date de création et la date de réalisation pour ce mouvement.";
                }
            }
        }


        var memoManager = ManagerFactory.GetManager<IMemoManager>();

        var memo = new Id.Cuverie.Data.Entities.Model.memo
        {
            STATUT_ME = status,
            DATMEM_ME = DateTime.Now.ToString("yyyyMMdd"),
            HEUMEM_ME = DateTime.Now.ToString("HHmm"),
            NUMMVT_ME = sentMemo.MvtId ?? "",
            DATREA_ME = sentMemo.DateDone ?? "",
            HEUREA_ME = sentMemo.TimeDone ?? "",
            TYPMEM_ME = sentMemo.MemoType ?? "",
            COMMEN_ME = sentMemo.MemoComment ?? "",
        };

        if (comment != "")
        {
            // The "; " separator is added only when the user's comment is non-empty.
            if (memo.COMMEN_ME != "")
            {
                memo.COMMEN_ME += "; ";
            }
            memo.COMMEN_ME += comment;
        }

        // Create json byte array for memocomdetails if not null
        memo.MVBLOB_ME = sentMemo.MemoDetail != null ? System.Text.Json.JsonSerializer.Serialize(sentMemo.MemoDetail) : "";

        await memoManager.CreateAsync(dal.Dal, memo);
    }

    private async Task ValidateMemo(Memo memo)
    {
        var validator = new MemoValidator(dal.Dal);
        var result = new ValidationResult();

        // The validator records failures in result instead of throwing, so IsValid is checked
        // afterwards.
        await validator.Validate(memo, result);

        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }
}
