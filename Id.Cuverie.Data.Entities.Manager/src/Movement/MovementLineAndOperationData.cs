/*
 * Holds an mvtlig line together with an mvtope operation.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using Id.Cuverie.Data.Entities.Model;

public class MovementLineAndOperationData
{
    public mvtlig Line { get; set; }
    public mvtope Operation { get; set; }
}
