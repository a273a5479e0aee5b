/*
 * A type string counts as valid when EnumHelper.ToEnum<MovementType> converts it without throwing
 * ArgumentException.
 */
using Id.Common.Tools;
using Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Business.Movement;

public class MovementTypeHelper
{
    public bool IsValid(string type)
    {
        try
        {
            // Only ArgumentException is caught; any other exception propagates to the caller.
            EnumHelper.ToEnum<MovementType>(type);
            return true;

        }catch(ArgumentException)
        {
            return false; 
        }

    }
}
