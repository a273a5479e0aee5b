/*
 * Marks OpenAPI schema properties as read-only or write-only based on attributes on the CLR
 * properties of the type being described. Apply first collects the serialized names of the flagged
 * properties, one set per attribute. It then walks the schema's properties and sets the matching
 * flags on inline schemas and on schema references alike. A property carrying both attributes gets
 * both flags.
 */
using Id.Common.Serialization;
using Microsoft.OpenApi;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Id.Service.Swagger
{
    /// <summary>
    /// Use to mark properties of the schema as read only or write only
    /// 
    /// Use Id.Common.Serialization.JsonReadOnlyAttribute
    /// or Id.Common.Serialization.JsonWriteOnlyAttribute
    /// </summary>
    public class AttributesSchemaFilter : ISchemaFilter
    {
        public void Apply(IOpenApiSchema schema, SchemaFilterContext context)
        {
            // A schema with no property map has nothing to mark.
            if (schema.Properties == null)
            {
                return;
            }

            ISet<string> readOnly = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            ISet<string> writeOnly = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // GetProperties without binding flags returns only public instance properties, so
            // attributes placed on fields or non-public members are never seen.
            var members = context.Type.GetProperties();
            foreach (var member in members)
            {
                // The schema key must equal this name, ignoring case, so a casing naming policy
                // such as camelCase applied to a property with no explicit name still matches.
                var targetName = GetTargetName(member);

                if (member.GetCustomAttribute<JsonReadOnlyAttribute>() != null)
                {
                    readOnly.Add(targetName);
                }
                if (member.GetCustomAttribute<JsonWriteOnlyAttribute>() != null)
                {
                    writeOnly.Add(targetName);
                }


            }

            // When no property carries either attribute, the schema is left untouched and the walk
            // is skipped.
            if (readOnly.Count == 0 && writeOnly.Count == 0)
            {
                return;
            }

            foreach (var prop in schema.Properties)
            {
                // Inline schemas and references to shared component schemas are distinct types
                // here, so each is cast and flagged separately; any other implementation is left
                // as it is.
                if (prop.Value is OpenApiSchema openapi)
                {
                    if (readOnly.Contains(prop.Key))
                    {
                        openapi.ReadOnly = true;
                    }

                    if (writeOnly.Contains(prop.Key))
                    {
                        openapi.WriteOnly = true;
                    }
                }
                else if (prop.Value is OpenApiSchemaReference reference)
                {
                    if (readOnly.Contains(prop.Key))
                    {
                        reference.ReadOnly = true;
                    }
                    if (writeOnly.Contains(prop.Key))
                    {
                        reference.WriteOnly = true;
                    }
                }

            }
        }

        private string GetTargetName(System.Reflection.MemberInfo member)
        {
            // Names resolve in this order: JsonPropertyName, then DataMember name, then the CLR
            // name. For example, a property Secret with [JsonPropertyName("pwd")] is matched
            // against schema key "pwd". A DataMember without a Name yields null and falls through
            // to the CLR name.
            return member.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? member.GetCustomAttribute<DataMemberAttribute>()?.Name ?? member.Name;
        }
    }
}
