/*
 * Contract for types that expose a sequence of tank code strings.
 */
using System.Collections.Generic;

namespace Id.Cuverie.Model.Movement.Winery;

public interface ITankEnumerable
{
     IEnumerable<string> GetTankCodes();
}
