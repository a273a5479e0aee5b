/*
 * Get-or-add helpers for any IDictionary. A hit returns the stored value; a miss calls a provider
 * and stores and returns its result. The parameterless-provider and plain-value overloads both
 * funnel into the key-based provider form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Common.Collections;

public static class DictionaryExtensions
{
    public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
        TKey key,
        Func<TKey, TValue> valueProvider)
    {
        ArgumentNullException.ThrowIfNull(dictionary);
        ArgumentNullException.ThrowIfNull(key);
        ArgumentNullException.ThrowIfNull(valueProvider);

        // The lookup runs before the provider, so the provider is called only on a miss.
        if (dictionary.TryGetValue(key, out var value))
        {
            return value;
        }

        value = valueProvider(key);
        // Add throws if the key is present by now, which can happen if the provider itself
        // inserted it.
        dictionary.Add(key, value);
        return value;
    }

    public static async Task<TValue> GetOrAddAsync<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
        TKey key,
        Func<TKey, Task<TValue>> valueProvider)
    {
        ArgumentNullException.ThrowIfNull(dictionary);
        ArgumentNullException.ThrowIfNull(key);
        ArgumentNullException.ThrowIfNull(valueProvider);

        if (dictionary.TryGetValue(key, out var value))
        {
            return value;
        }

        // While awaiting, other code can add the same key; the following Add then throws.
        value = await valueProvider(key);
        dictionary.Add(key, value);
        return value;
    }

    public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
        TKey key,
        Func<TValue> valueProvider)
        => dictionary.GetOrAdd(key, _ => valueProvider());

    /// <summary>
    /// The value is evaluated by the caller before this call, so unlike the provider forms it is
    /// computed even when the key already exists.
    /// </summary>
    public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
        TKey key,
        TValue value)
        => dictionary.GetOrAdd(key, _ => value);
}
