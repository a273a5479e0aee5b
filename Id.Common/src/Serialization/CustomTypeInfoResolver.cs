/*
 * Builds System.Text.Json object contracts from reflection instead of the default member
 * discovery. For every object type, GetTypeInfo drops the properties the base resolver produced,
 * and FillProperties rebuilds them in passes over public members and, depending on
 * IncludePrivateFields, non-public ones. TreatMembers applies the attribute rules shared by the
 * passes: ignore, naming, order and default suppression. The two Create methods wire reflection
 * getters and setters, leaving out the getter when the member is write-only or outside the
 * optional name selection, and the setter when it is read-only. The collected entries are then
 * sorted by Order and added to the contract.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;

namespace Id.Common.Serialization
{
    public class CustomTypeInfoResolver : DefaultJsonTypeInfoResolver
    {
        private static CustomTypeInfoResolver? DefaultInstance;
        /// <summary>
        /// Lazily creates one shared instance. If two threads race, CompareExchange keeps whichever
        /// instance was stored first, and the other thread returns that one and discards its own.
        /// </summary>
        public static CustomTypeInfoResolver Default
        {
            get
            {
                var existing = DefaultInstance;
                if (existing != null)
                {
                    return existing;
                }

                var created = new CustomTypeInfoResolver();
                return Interlocked.CompareExchange(ref DefaultInstance, created, null) ?? created;
            }
        }

        public PrivateFieldsInclusion IncludePrivateFields { get; set; }

        /// <summary>
        /// Names of JSON properties that may be serialized; null means every member is selected.
        /// Matching uses the default case-sensitive comparison against the final JSON name, not the
        /// CLR member name.
        /// </summary>
        private ISet<string>? selectFields;

        public CustomTypeInfoResolver() { }

        public CustomTypeInfoResolver(IEnumerable<string> selectFields) {
            // A null or empty list leaves the selection null, so the instance behaves like one
            // built with the parameterless constructor.
            if(selectFields != null && selectFields.Any()) {
                this.selectFields = new HashSet<string>(selectFields);
            }
        }

        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            JsonTypeInfo jsonTypeInfo = base.GetTypeInfo(type, options);

            // Only Object contracts are rebuilt; every other kind, such as collections,
            // dictionaries or values with no members, is returned as the base resolver made it.
            if (jsonTypeInfo.Kind != JsonTypeInfoKind.Object)
            {
                return jsonTypeInfo;
            }

            // Clearing first keeps the default members from appearing next to the ones added
            // below.
            jsonTypeInfo.Properties.Clear();
            FillProperties(jsonTypeInfo, options);

            return jsonTypeInfo;
        }

        private void FillProperties(JsonTypeInfo typeInfo, JsonSerializerOptions options) {
            var bindingFlags = BindingFlags.Instance | BindingFlags.Public;

            // With Always, the public passes also pick up non-public members, with no attribute
            // requirement.
            if (IncludePrivateFields == PrivateFieldsInclusion.Always)
            {
                bindingFlags |= BindingFlags.NonPublic;
            }

            IList<JsonPropertyInfo> properties = new List<JsonPropertyInfo>();

            // Fields are considered only when the options enable IncludeFields, while properties
            // are always considered.
            if (options.IncludeFields)
            {
                TreatMembers(typeInfo, properties, GetFields(typeInfo.Type, bindingFlags), (n, fieldInfo, dataMember, jsonPropertyName) =>
                    CreateJsonPropertyFromField(n, fieldInfo, dataMember, jsonPropertyName));
            }

            TreatMembers(typeInfo, properties, GetProperties(typeInfo.Type, bindingFlags), (o, fieldInfo, dataMember, jsonPropertyName) => 
                CreateJsonPropertyFromProperty(o, fieldInfo, dataMember, jsonPropertyName));


            // With WithAttributes, a second pass adds non-public members, but only those carrying
            // DataMember or JsonPropertyName.
            if (IncludePrivateFields == PrivateFieldsInclusion.WithAttributes)
            {
                var bindPrivate = BindingFlags.Instance | BindingFlags.NonPublic;

                if (options.IncludeFields)
                {
                    TreatMembers(typeInfo, properties, GetFields(typeInfo.Type, bindPrivate), (s, fieldInfo, dataMember, jsonPropertyName) =>
                        CreateJsonPropertyFromField(s, fieldInfo, dataMember, jsonPropertyName), withAttributeOnly: true);
                }

                TreatMembers(typeInfo, properties, GetProperties(typeInfo.Type, bindPrivate), (t, fieldInfo, dataMember, jsonPropertyName) =>
                    CreateJsonPropertyFromProperty(t, fieldInfo, dataMember, jsonPropertyName), withAttributeOnly: true);                
            }

            // OnlyInitOnlyFields adds the non-public readonly fields, which only a constructor sets.
            if (IncludePrivateFields == PrivateFieldsInclusion.OnlyInitOnlyFields && options.IncludeFields)
            {
                TreatMembers(typeInfo, properties, GetFields(typeInfo.Type, BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsInitOnly),
                    (u, fieldInfo, dataMember, jsonPropertyName) => CreateJsonPropertyFromField(u, fieldInfo, dataMember, jsonPropertyName));
            }

            // OrderBy is stable, so members with the same Order keep the order of the passes:
            // fields, then properties, then the non-public passes.
            var sorted = properties.OrderBy(p => p.Order);

            foreach(var jsonProperty in sorted)
            {
                typeInfo.Properties.Add(jsonProperty);
            }
        }

        private void TreatMembers<TMember>(JsonTypeInfo typeInfo, IList<JsonPropertyInfo> properties, IEnumerable<TMember> members,
            Func<JsonTypeInfo, TMember, DataMemberAttribute?, JsonPropertyNameAttribute?,JsonPropertyInfo> action, bool withAttributeOnly = false) where TMember:MemberInfo
        {
            foreach (var member in members)
            {

                // JsonIgnore excludes a member in every pass, whatever its other attributes.
                if (member.GetCustomAttribute(typeof(JsonIgnoreAttribute)) != null)
                {
                    continue;
                }

                var dataMember = member.GetCustomAttribute(typeof(DataMemberAttribute)) as DataMemberAttribute;
                var jsonPropertyName = member.GetCustomAttribute(typeof(JsonPropertyNameAttribute)) as JsonPropertyNameAttribute;

                if (withAttributeOnly == true && dataMember == null && jsonPropertyName == null)
                {
                    continue;
                }

                var jsonProperty = action(typeInfo, member, dataMember, jsonPropertyName);                
                var orderAttr = member.GetCustomAttribute(typeof(JsonPropertyOrderAttribute)) as JsonPropertyOrderAttribute;
                // An explicit JsonPropertyOrder wins over DataMember.Order, and a member with
                // neither gets 0.
                jsonProperty.Order = orderAttr?.Order               
                    ?? dataMember?.Order
                    ?? 0;

                if (dataMember != null)
                {
                    // EmitDefaultValue = false on DataMember suppresses the property when its
                    // value is null or its type's default, for example 0 for an int or false for a
                    // bool.
                    if (dataMember.EmitDefaultValue == false)
                    {
                        jsonProperty.ShouldSerialize = (_, obj) => !IsNullOrDefault(obj);
                    }
                }

                properties.Add(jsonProperty);
            }
        }

        private IEnumerable<FieldInfo> GetFields(Type type, BindingFlags bindingFlags)
        {
            var fields = type.GetFields(bindingFlags);

            foreach (var field in fields)
            {
                yield return field;
            }
        }

        private IEnumerable<PropertyInfo> GetProperties(Type type, BindingFlags bindingFlags)
        {
            var properties = type.GetProperties(bindingFlags);

            foreach (var property in properties)
            {
                yield return property;
            }
        }

        private JsonPropertyInfo? CreateJsonPropertyFromField(JsonTypeInfo typeInfo, FieldInfo fieldInfo, DataMemberAttribute? dataMember, JsonPropertyNameAttribute? jsonPropertyName)
        {
            var jsonPropertyFromName = GetTargetName(fieldInfo, dataMember, jsonPropertyName);

            if(String.IsNullOrEmpty(jsonPropertyFromName))
            {
                return null;
            }

            var jsonProperty = typeInfo.CreateJsonPropertyInfo(fieldInfo.FieldType, jsonPropertyFromName);

            // Without a Get delegate the entry is not written during serialization, so write-only
            // members and members outside the selection are skipped when writing but can still be
            // read from JSON.
            if (IsReadable(fieldInfo) && IsInSelection(jsonPropertyFromName))
            {
                jsonProperty.Get = obj => fieldInfo.GetValue(obj);
            }

            // Without a Set delegate, the JSON value for this member is ignored during
            // deserialization.
            if (IsWriteable(fieldInfo))
            {
                jsonProperty.Set = (obj, value) => fieldInfo.SetValue(obj, value);
            }

            return jsonProperty;
        }


        private JsonPropertyInfo? CreateJsonPropertyFromProperty(JsonTypeInfo typeInfo, PropertyInfo propertyInfo, DataMemberAttribute? dataMember, JsonPropertyNameAttribute? jsonPropertyName)
        {
            var jsonPropertyFromName = GetTargetName(propertyInfo, dataMember, jsonPropertyName);

            if (String.IsNullOrEmpty(jsonPropertyFromName))
            {
                return null;
            }

            var jsonProperty = typeInfo.CreateJsonPropertyInfo(propertyInfo.PropertyType, jsonPropertyFromName);

            // CanRead and CanWrite exclude properties that lack the accessor, so no delegate is
            // built that reflection could not call.
            if (propertyInfo.CanRead && IsReadable(propertyInfo)  && IsInSelection(jsonPropertyFromName))
            {
                jsonProperty.Get = obj => propertyInfo.GetValue(obj);
            }

            if (propertyInfo.CanWrite && IsWriteable(propertyInfo))
            {
                jsonProperty.Set = (obj, value) => propertyInfo.SetValue(obj, value);
            }

            return jsonProperty;
        }

        private bool IsInSelection(string name)
        {
            // Returns true for every name when no selection was given.
            return selectFields?.Contains(name) ?? true;
        }

        private static string? GetTargetName(MemberInfo memberInfo, DataMemberAttribute? dataMember, JsonPropertyNameAttribute? jsonPropertyName)
        {
            // The JSON name comes from JsonPropertyName first, then DataMember.Name, then the
            // member's own name; for example, [DataMember(Name = "id")] on a property Key gives
            // "id".
            return jsonPropertyName?.Name
                ?? dataMember?.Name
                ?? memberInfo.Name;
        }

        private bool IsReadable(MemberInfo memberInfo)
        {
            var attribute = memberInfo.GetCustomAttribute<JsonWriteOnlyAttribute>(true);

            if(attribute != null)
            {
                return false;
            }

            return true;
        }

        private bool IsWriteable(MemberInfo memberInfo)
        {
            var attribute = memberInfo.GetCustomAttribute<JsonReadOnlyAttribute>(true);

            if (attribute != null)
            {
                return false;
            }

            return true;
        }

        private static bool IsNullOrDefault(object? obj)
        {
            if(obj == null)
            {
                return true;
            }

            var objectType = obj.GetType();

            if (!objectType.IsValueType)
            {
                return false; // ref type
            }

            // GetUninitializedObject returns a boxed instance of the value type with all fields
            // zeroed, which is its default, and Equals compares that instance with the value. So a
            // boxed int 0 gives true and a boxed 5 gives false.
            var bypassConstructor = RuntimeHelpers.GetUninitializedObject(objectType);

            return bypassConstructor.Equals(obj);

        }
        // Null/Default check based on discussion here: https://github.com/dotnet/runtime/discussions/89527
    }
}
