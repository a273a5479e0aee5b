namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// Two-way map between center codes and their external codes.
/// </summary>
public class CentreCodeMap : ThirdCodeMap
{
}
