namespace CalreRex.Info.Model.Environment;

/// <summary>
/// Health result of the CalreRex service: the same report as the winery service's.
/// </summary>
public class HealthReport : Id.Cuverie.Model.Environment.HealthReport
{
}

/// <summary>
/// One probe of a <see cref="HealthReport"/>.
/// </summary>
public class HealthStatus : Id.Cuverie.Model.Environment.HealthStatus
{
    public HealthStatus(string description, Exception e) : base(description, e) { }

    public HealthStatus(string description) : base(description) { }
}
