using System;

namespace Id.Common.Mapping.Copier
{
    /// <summary>
    /// Copies a value of one type into a value of another.
    /// </summary>
    public interface ICopier
    {
        bool Support(Type srcType, Type tgtType);

        object Copy(Type srcType, object srcValue, Type tgtType);
    }
}
