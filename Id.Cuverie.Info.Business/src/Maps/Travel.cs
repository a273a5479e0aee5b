using System;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Business.Maps;

/// <summary>
/// Start and end coordinates passed to the travel-time provider. The provider shown does not use
/// StartTime when building the request.
/// </summary>
public class Travel {

    /// <summary>
    /// Point de départ du trajet
    /// </summary>
    public Coordinates StartPoint { get; set; }

    /// <summary>
    /// Point d'arrivée du trajet
    /// </summary>
    public Coordinates EndPoint { get; set; }

    /// <summary>
    /// Date de départ du trajet.
    /// </summary>
    public DateTime? StartTime { get; set; }

}
