using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace BriroDor.EntityFramework.Base;

/// <summary>Tool methods for Entity Framework</summary>
public static class EfTools
{
	/// <summary>Does a shallow copy of the entity</summary>
	/// <param name="source">The entity to copy</param>
	public static TEntity ShallowCopyEntity<TEntity>(TEntity source) where TEntity : class, new()
	{
		// Only readable, writable, mapped, non-virtual properties are copied, which leaves out
		// lazy navigations; reference values are shared with the source, not cloned.
		var properties = typeof(TEntity)
			.GetProperties()
			.Where(p => p.CanRead && p.CanWrite && p.GetCustomAttributes(typeof(NotMappedAttribute), true).Length == 0)
			.Where(p => !p.GetGetMethod()!.IsVirtual)
			.ToList();
		TEntity target = new();
		properties.ForEach(p => p.SetValue(target, p.GetValue(source, null), null));
		return target;
	}

	/// <summary>
	/// Caches key property names per runtime type so the model lookup runs once per type.
	/// </summary>
	private static readonly ConcurrentDictionary<Type, string[]> KeyPropertiesByType = new();

	/// <summary>Get the primary key(s) for an entity</summary>
	/// <param name="context">The context</param>
	/// <param name="entity">The entity</param>
	public static object[] GetKeys<TEntity>(DbContext context, TEntity entity) where TEntity : class
	{
		Microsoft.EntityFrameworkCore.ChangeTracking.EntityEntry entry = context.Entry(entity);

		// The cache is keyed on the runtime type, so a derived entity gets its own entry; values
		// are read from the change tracker, in key order.
		return KeyPropertiesByType.GetOrAdd(entity.GetType(), type =>
			entry.Metadata.FindPrimaryKey().Properties
				.Select(prop => prop.Name)
				.ToArray())
			.Select(propName => entry.Property(propName).CurrentValue)
			.ToArray();
	}

	/// <summary>Get the primary key for an entity</summary>
	/// <param name="context">The context</param>
	/// <param name="entity">The entity</param>
	public static object GetKey<TEntity>(DbContext context, TEntity entity) where TEntity : class
	{
		object[] tmp = GetKeys(context, entity);
		// Composite keys are refused; an empty key array would fail on the index below.
		if (tmp.Length > 1)
		{
			throw new InvalidOperationException("key has more than 1 part");
		}

		return tmp[0];
	}

	public static Func<T, T> DynamicSelectGenerator<T>(string fields)
	{
		string[] entityFields;

		// With no field list, every public readable and writable property is copied.
		if (string.IsNullOrEmpty(fields))
		{
			entityFields = typeof(T).GetProperties().Where(propertyInfo => propertyInfo.CanRead && propertyInfo.CanWrite).Select(propertyInfo => propertyInfo.Name).ToArray();
		}
		else
		{
			// Names are split on commas and trimmed, so "Id, Name" selects Id and Name; an unknown
			// name leaves the property lookup null and fails when the expression is built.
			entityFields = fields.Split(',');
		}

		ParameterExpression xParameter = Expression.Parameter(typeof(T), "o");
		NewExpression xNew = Expression.New(typeof(T));

		IEnumerable<MemberAssignment> bindings = entityFields.Select(o => o.Trim())
			.Select(o =>
			{
				// property 
				System.Reflection.PropertyInfo? myProp = typeof(T).GetProperty(o);

				// original value 
				MemberExpression myValue = Expression.Property(xParameter, myProp);

				// Assign 
				return Expression.Bind(myProp, myValue);
			});


		var memberInit = Expression.MemberInit(xNew, bindings);
		var lambda = Expression.Lambda<Func<T, T>>(memberInit, xParameter);
		// Compiles on every call; callers that reuse a field list should keep the returned
		// delegate.
		return lambda.Compile();
	}
}
