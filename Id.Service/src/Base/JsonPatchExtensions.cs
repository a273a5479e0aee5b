/*
 * Checks a JSON Patch against read-only and non-patchable property attributes before applying it.
 * Each operation's path, and a move's source too, is split on slashes and walked property by
 * property from the patched type. Failures pile up in the shared ValidationResult. The patch is
 * applied only if that result is still valid, and errors raised while applying are added to the
 * same result.
 */
using Id.Common.Serialization;
using Id.Common.Introspection;
using System.Collections;
using System.Reflection;
using Id.Common.Validation;
using SystemTextJsonPatch;
namespace Id.Service.Base;

public static class JsonPatchExtensions
{
	public static void CheckAndApply<T>(this JsonPatchDocument<T> patch, T obj, ValidationResult validation)
		where T : class
	{
		foreach (var operation in patch.Operations)
		{
			// For example "/address/city" becomes ["address", "city"]: the first segment is
			// checked on T, the rest on that property's type.
			var parts = operation.Path.TrimStart('/').Split('/').AsSpan();
			Check(typeof(T), parts[0], (parts.Length > 1) ? parts[1..] : [], validation);

			// A move also removes its source, so that path is checked the same way.
			if (string.Equals(operation.Op, "move", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(operation.From))
			{
				var from = operation.From.TrimStart('/').Split('/').AsSpan();
				Check(typeof(T), from[0], (from.Length > 1) ? from[1..] : [], validation);
			}
		}

		// Any failure blocks the whole patch, including one the caller put in validation before
		// the call.
		if (!validation.IsValid)
		{
			return;
		}

		patch.ApplyTo(obj, error => validation.AddFailure(new ValidationFailure(error.ErrorMessage, FailureLevel.Error)));
	}

	private static void Check(Type type, string attribute, Span<string> next, ValidationResult validation)
	{
		var ih = IntrospectionHelper.GetIntrospectionHelper(type);
		// Maps the path segment to its CLR property name before the attributes are looked up.
		var propertyName = ih.GetAssociatedPropertyName(attribute);

		if (type.GetProperty(propertyName)?.GetCustomAttribute<JsonReadOnlyAttribute>() != null)
		{
			validation.AddFailure(new ValidationFailure($"La propriété {attribute} ne peut pas être modifiée"));
		}

		if (type.GetProperty(propertyName)?.GetCustomAttribute<JsonNonPatchableAttribute>() != null)
		{
			validation.AddFailure(new ValidationFailure($"La propriété {attribute} ne peut pas être la cible d'une opération de patch"));
		}

		if (next.Length > 0)
		{
			var t = ih.GetPropertyType(propertyName);
			// Segments below a collection are element indices, not properties, so checking stops
			// there.
			if (t.IsArray || typeof(IEnumerable).IsAssignableFrom(t))
			{
				return;
			}

			Check(t, next[0], (next.Length > 1) ? next[1..] : null, validation);
		}
	}
}
