/*
 * Contract for types that can list their tank endings as a sequence.
 */
using System.Collections.Generic;

namespace Id.Cuverie.Model.Movement.Winery;

public interface ITankEndingInfo
{
    IEnumerable<TankEndingInfo> TankEndings();
}
