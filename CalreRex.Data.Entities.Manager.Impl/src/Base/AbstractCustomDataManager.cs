using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// This is a base manager class to access custom types datasets.
/// </summary>
public abstract class AbstractCustomDataManager : AbstractTabficManager
{
    /// <summary>
    /// The entity name is the prefix plus a two-digit index, e.g. prefix "X" with 3 gives "X03";
    /// the range check runs only after the base constructor.
    /// </summary>
    public AbstractCustomDataManager(string prefix, int idxPart, int maxCount) : base(prefix + idxPart.ToString("00"))
    {
        if (idxPart < 1 || idxPart > maxCount)
        {
            throw new ArgumentOutOfRangeException("Custom information must be between 1 and " + maxCount.ToString());
        }
    }
}
