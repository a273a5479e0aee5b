/*
 * Sort keys for movements, as plain enum values with no attributes.
 */
namespace Id.Cuverie.Model.Movement;

public enum MovementOrderBy
{
    NumeroMvt,
    DateMvt,
    HeureMvt,
}
