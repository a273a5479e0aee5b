using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// A third read by code.
/// </summary>
public class Entity
{
    public ptiersp Third { get; set; }
}

/// <summary>
/// A harvester with its delivery type.
/// </summary>
public class Harvester : Entity
{
    public ptypliv type { get; set; }
}
