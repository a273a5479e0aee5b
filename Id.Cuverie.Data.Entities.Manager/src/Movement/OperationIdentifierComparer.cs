/*
 * Orders OperationIdentifier values first by date and time, then by the four string fields in
 * turn, stopping at the first difference.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using System.Collections.Generic;

public class OperationIdentifierComparer : IComparer<OperationIdentifier>
{
    public int Compare(OperationIdentifier x, OperationIdentifier y)
    {
        // A null identifier sorts before any non-null one, and two nulls are equal.
        if (x == null && y == null)
        {
            return 0;
        }

        if (x == null && y != null)
        {
            return -1;
        }

        if (x != null && y == null)
        {
            return 1;
        }

        if (x.OperationDateTime < y.OperationDateTime)
        {
            return -1;
        }

        if (x.OperationDateTime > y.OperationDateTime)
        {
            return 1;
        }

        // String.CompareTo is culture-sensitive, not numeric, so a MovementNumber of "10" sorts
        // before "9".
        int movementNumberComparison = x.MovementNumber.CompareTo(y.MovementNumber);
        if (movementNumberComparison != 0)
        {
            return movementNumberComparison;
        }

        int operationNumberComparison = x.OperationNumber.CompareTo(y.OperationNumber);
        if (operationNumberComparison != 0)
        {
            return operationNumberComparison;
        }

        // LineType is compared before LineNumber, so within one operation every line of one type
        // precedes lines of the next type.
        int lineTypeComparison = x.LineType.CompareTo(y.LineType);
        if (lineTypeComparison != 0)
        {
            return lineTypeComparison;
        }

        int lineNumberComparison = x.LineNumber.CompareTo(y.LineNumber);
        return lineNumberComparison != 0 ? lineNumberComparison : 0;
    }
}
