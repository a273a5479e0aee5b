using Microsoft.EntityFrameworkCore;
using System;

namespace BriroDor.EntityFramework.Base;

/// <summary>
/// Handle the DBContext
/// </summary>
public interface IEfDal : BriroDor.Base.ILanteNiaDal, IDisposable, IAsyncDisposable
{
    /// <summary>
    /// Database context
    /// </summary>
    DbContext Context { get; }
}
