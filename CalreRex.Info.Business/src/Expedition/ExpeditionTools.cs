/*
 * Static helpers that resolve third-party codes for expeditions. One widens a recipient list with
 * the DSTRGL_TI codes linked to those recipients; the other turns a code or an EntityIdentifier
 * into a single third code.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Entities;
using BriroDor.Base;

namespace CalreRex.Info.Business.Expedition;

public static class ExpeditionTools
{
    /// <summary>
    /// Returns null for a null or empty list. Otherwise it returns the DSTRGL_TI of each matching
    /// third whose DSTRGL_TI is not empty, followed by the input codes, with duplicates removed.
    /// For example, input ["A"] where A has DSTRGL_TI "B" gives ["B", "A"].
    /// </summary>
    public static async Task<IList<string>> GetWineryRecipients(ILanteNiaDal dal, IList<string> recipient)
    {
        if (recipient == null || recipient.Count == 0)
            return null;

        List<string> recipients = [];

        var findOps = new Id.Common.Query.FindOptions();
        findOps.AddCriterion(Id.Common.Query.Criteria.Criteria.In("CODTIE_TI", recipient));
        findOps.AddCriterion(Id.Common.Query.Criteria.Criteria.Different("DSTRGL_TI", ""));


        var manager = ManagerFactory.GetManager<IThirdManager>();
        
        var result = await manager.GetAllAsync(dal, findOps);
        
        if (result != null && result.Count > 0)
            recipients.AddRange(result.Select(x => x.DSTRGL_TI));
        
        recipients.AddRange(recipient);
        return recipients.Select(x=>x).Distinct().ToList();
    }

    public static async Task<IList<string>> GetWineryRecipients(ILanteNiaDal dal, string recipient)
    {
        return await GetWineryRecipients(dal, [recipient]);
    }

    /// <summary>
    /// A non-empty thirdCode wins. Otherwise thirdId is resolved and the first matching code is
    /// used, even when several match; if none match, an ArgumentException is thrown. A null result
    /// becomes "", so a null thirdCode with a null thirdId returns "".
    /// </summary>
    public static async Task<string> GetThirdCode<TpManager>(ILanteNiaDal dal, string thirdCode, EntityIdentifier thirdId) where TpManager : class, IThirdManager
    {
        string destinCode = "";

        if (string.IsNullOrEmpty(thirdCode) && thirdId != null)
        {
            var thirdManager = ManagerFactory.GetManager<TpManager>();


            var helper = new EntityIdentifierHelper(dal);

            var codes = await thirdManager.GetThirdCodes(dal, helper.CreateFindOptions(thirdId));
            if (codes == null || codes.Count == 0)
            {
                throw new ArgumentException($"Aucun tiers avec le code '{thirdId.ThirdCode}' source '{thirdId.Source}'");
            }

            destinCode = codes[0];
        }
        else
        {
            destinCode = thirdCode;
        }

        return destinCode ?? "";
    }
}
