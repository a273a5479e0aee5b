/*
 * Holds an mvtana row and an mvtlig row in properties named after their types.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using Id.Cuverie.Data.Entities.Model;

public class MovementSampleAndDetail
{
    public mvtana mvtana { get; set; }
    public mvtlig mvtlig { get; set; }
}
