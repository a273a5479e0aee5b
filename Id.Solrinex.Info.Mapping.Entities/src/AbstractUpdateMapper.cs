/*
 * Provides the helpers that the Info-to-data mappers use to fill a storage row, either as a new
 * record or as an update of an existing one. GetResult and IsUpdate both test the context for an
 * UpdateMappingContext of the target type, which supplies the row to change and turns on update
 * mode. In update mode the value helpers keep the stored value when the incoming one is null. In
 * create mode a null becomes zero, false or a given default, or is passed to MappingTools.
 */
using Id.Common.Mapping;

namespace Id.Solrinex.Info.Mapping.Entities;

public abstract class AbstractUpdateMapper<SourceType, TargetType> : AbstractGenericMapper<SourceType, TargetType>
    where TargetType : class, new()
{
    /// <summary>
    /// Example: original 42 with newValue null gives 42 when update is true and 0 when it is false;
    /// any non-null newValue wins in both modes. GetUintValue below follows the same rule.
    /// </summary>
    protected long GetLongValue(long original, long? newValue, bool update)
    {
        if (update)
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return original;
            }
        }
        else
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return 0;
            }
        }
    }

    protected uint GetUintValue(uint original, uint? newValue, bool update)
    {
        if (update)
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return original;
            }
        }
        else
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// In create mode even a null date is passed to MappingTools.ToDateString instead of a fallback
    /// being chosen here.
    /// </summary>
    protected string? GetDateValue(string? original, DateTime? newValue, bool update)
    {
        if (update)
        {
            if (newValue.HasValue)
            {
                return MappingTools.ToDateString(newValue);
            }
            else
            {
                return original;
            }
        }
        else
        {
            return MappingTools.ToDateString(newValue);
        }
    }

    protected DateOnly? GetDateValue(DateOnly? original, DateTime? newValue, bool update)
    {
        if (update)
        {
            if (newValue.HasValue)
            {
                return DateOnly.FromDateTime(newValue.Value);
            }
            else
            {
                return original;
            }
        }
        else
        {
            if (newValue.HasValue)
            {
                return DateOnly.FromDateTime(newValue.Value);
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// On update, any non-null incoming string replaces the stored value, even an empty one; only
    /// null keeps it.
    /// </summary>
    protected string? GetStringValue(string? original, string? newValue, bool update)
    {
        if (update)
        {
            if (newValue != null)
            {
                return MappingTools.HandleString(newValue);
            }
            else
            {
                return original;
            }
        }
        else
        {
            return MappingTools.HandleString(newValue);
        }
    }

    protected bool IsUpdate(IMappingContext? context)
    {
        if (context == null || context is not UpdateMappingContext<TargetType>)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// defaultValue matters only in create mode with a null newValue; the mappers pass true for
    /// active flags so that new rows start active.
    /// </summary>
    protected bool GetBooleanValue(bool original, bool? newValue, bool update, bool defaultValue = false)
    {
        if (update)
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return original;
            }
        }
        else
        {
            return newValue ?? defaultValue;
        }
    }

    /// <summary>
    /// This uses the same test as IsUpdate, so whenever the context's Data is returned, the helpers
    /// also run in update mode.
    /// </summary>
    protected TargetType GetResult(IMappingContext? context)
    {
        TargetType? result = default(TargetType);
        if (context != null && context is UpdateMappingContext<TargetType>)
        {
            result = (context as UpdateMappingContext<TargetType>)!.Data;
        }
        else
        {
            result = new TargetType();
        }

        return result!;
    }
}
