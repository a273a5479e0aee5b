using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// A company letterhead with its dated details, newest first.
/// </summary>
public record CompanyHeader(psocene Header, IList<psocend> Details);

/// <summary>
/// A letterhead joined to one of its details.
/// </summary>
public record HeaderDetailRecord(psocene Header, psocend Detail);
