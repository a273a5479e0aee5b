/*
 * Resolves a custom data kind to its definition in CustomDataCollections.Definitions by matching
 * each definition code to the kind's Description(), then builds that definition's parameter slots
 * from stored parameters read through IParameterManager. GetCustomDataDefinition and
 * GetAllCustomDataDefinition both go through LoadCustomDataInfo, which skips the parameter query
 * when details are not wanted. GetCustomDataParameter reads a single numbered parameter whose code
 * is the definition code followed by a two-digit index.
 */
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Base.Info.Business.Base;
using Id.Base.Info.Model.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Tools;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Class ApportsCustomData.
/// </summary>
public class ApportsCustomDataHandler(ILanteNiaDal dal)
{

    /// <summary>
    /// Gets the custom data.
    /// </summary>
    /// <param name="kind">The kind.</param>
    /// <param name="withDetails">true to load the parameters values.</param>
    /// <returns>CustomDataInfo.</returns>
    public async Task<CustomDataInfo?> GetCustomDataDefinition(ApportsCustomDataKind kind, bool withDetails = true)
    {
        // An unknown kind yields null here, whereas GetCustomDataParameter throws for the same
        // case.
        var definition = CustomDataCollections.Definitions
            .Where(x => x.Code.Equals(kind.Description()))
            .FirstOrDefault();
        if (definition == null)
        {
            return null;
        }

        return await LoadCustomDataInfo(definition, withDetails);
    }

    public async Task<IList<CustomDataInfo>> GetAllCustomDataDefinition(bool withDetails = true)
    {
        IList<CustomDataInfo> result = new List<CustomDataInfo>();
        foreach (var definition in CustomDataCollections.Definitions)
        {
            result.Add(await LoadCustomDataInfo(definition, withDetails));
        }
        return result;
    }

    private async Task<CustomDataInfo> LoadCustomDataInfo(Id.Base.Info.Model.Base.CustomDataDefinition definition, bool withDetails)
    {
        CustomDataInfo result = new()
        {
            Definition = definition,
        };
        if (withDetails)
        {
            // Pre-sizes the list with MaxCount null slots so stored parameters can be placed by
            // their number, whatever order they come back in.
            result.Parameters = new List<CustomDataParameter>(Enumerable.Repeat<CustomDataParameter?>(null, (int)definition.MaxCount));
            var container = ManagerFactory.GetManager<IParameterManager>();
            var parameters = await container.GetAllParameters(dal, definition.Code);
            foreach (var entry in parameters)
            {
                // The number is what remains of the parameter code once the definition code is
                // removed: for code "ABC", entry "ABC03" leaves "03", parses to 3 and fills slot
                // 2; a non-numeric remainder or a number above MaxCount is ignored.
                if (int.TryParse(entry.CODPAR_PG.Replace(definition.Code, string.Empty), out int num)
                    && num <= definition.MaxCount)
                {
                    result.Parameters[num - 1] = CustomDataHelper.DecodeParameter(entry.CODPAR_PG, entry.VALEUR_PG);
                }
            }
            // Slots with no stored parameter still get a parameter decoded from its code alone,
            // using the same two-digit suffix, so every slot up to MaxCount ends up filled.
            for (int i = 0; i < result.Parameters.Count; i++)
            {
                if (result.Parameters[i] == null)
                {
                    result.Parameters[i] = CustomDataHelper.DecodeParameter(definition.Code + (i + 1).ToString("00"));
                }
            }
        }
        return result;
    }
    public async Task<CustomDataParameter> GetCustomDataParameter(ApportsCustomDataKind kind, int index)
    {
        var definition = CustomDataCollections.Definitions
            .Where(x => x.Code.Equals(kind.Description()))
            .FirstOrDefault();
        if (definition == null)
        {
            throw new DataNotFoundException("No such custom data " + kind.ToString());
        }
        if (index < 1 || index > definition.MaxCount)
        {
            throw new Id.Common.Exceptions.Data.InvalidDataException("Invalid index");
        }
        var container = ManagerFactory.GetManager<IParameterManager>();
        // Index 7 gives the definition code followed by "07"; the range check above keeps the
        // index within 1 to MaxCount.
        string paramCode = definition.Code + index.ToString().PadLeft(2, '0');
        var value = await container.ReadStringParameter(dal, paramCode);
        return CustomDataHelper.DecodeParameter(paramCode, value);
    }
}
