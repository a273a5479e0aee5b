/*
 * Writes a HealthReport as a compact JSON document: the overall status plus one object per check
 * entry, each with its status, description and data. The health checks middleware can use this as
 * its response writer. Entries are listed without their registration names. Data values are
 * flattened to strings, so the output for a check with data looks like
 * {"status":"Degraded","results":[{"status":"Degraded","description":"...","data":{"AllocatedBytes":"123"}}]}.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Threading.Tasks;

namespace Id.Service.WebApiCore.Diagnostics
{
    public static class HealthCheckResponseTools
    {
        /// <miniSummary>
        ///     Generate a simplified json answer
        /// </miniSummary>
        public static Task WriteResponse(HttpContext context, HealthReport result)
        {
            // The content type is set before any body is written, because headers can no longer
            // change once the response starts.
            context.Response.ContentType = "application/json";

            var jsonArray = new JsonArray();

            foreach (var entry in result.Entries)
            {
                // Prepare data informations
                var dataInformations = new JsonObject();
                // Each data value becomes its ToString() text, and a null value stays a JSON null.
                foreach (var data in entry.Value.Data)
                {
                    dataInformations.Add(data.Key, data.Value?.ToString());
                } // foreach

                // Generate Json result object
                // {
                // "status": "Healthy,Degraded or Unhealthy",
                // "description": "Service health description message",
                // "data": {
                //  "key1": "value1",
                //  "key2": "value2",
                // }
                // }
                var jsonObject = new JsonObject
                {
                    ["status"] = entry.Value.Status.ToString(),
                    ["description"] = entry.Value.Description,
                    ["data"] = dataInformations,
                };

                jsonArray.Add(jsonObject);
            }   // foreach

            // The report's overall Status is the worst status among its entries, so one Degraded
            // entry makes the whole document Degraded.
            var jsonGlobalObject = new JsonObject()
            {
                ["status"] = result.Status.ToString(),
                ["results"] = jsonArray
            };

            // Write answer
            return context.Response.WriteAsync(jsonGlobalObject.ToString());
        }   // WriteResponse()
    }   // HealthCheckResponseTools
}
