using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace BriroDor.EntityFramework.Core.Base;

/// <summary>
/// Records the exceptions thrown when the context fails to open its connection.
/// </summary>
public class DbResilientConnectionStrategy : DbConnectionInterceptor
{
	/// <summary>Connection exceptions, oldest first</summary>
	public ConnectionExceptions Exceptions { get; } = new ConnectionExceptions();

	/// <inheritdoc />
	public override void ConnectionFailed(DbConnection connection, ConnectionErrorEventData eventData)
	{
		Exceptions.Add(eventData.Exception);
	}

	/// <inheritdoc />
	public override Task ConnectionFailedAsync(DbConnection connection, ConnectionErrorEventData eventData, CancellationToken cancellationToken = default)
	{
		Exceptions.Add(eventData.Exception);
		return Task.CompletedTask;
	}

	/// <summary>The recorded exceptions</summary>
	public class ConnectionExceptions : List<Exception>
	{
		/// <summary>Message of the last exception, null when none</summary>
		public string? LastErrorMessage => Count > 0 ? this[Count - 1].Message : null;
	}
}
