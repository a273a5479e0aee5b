/*
 * Lets a client choose which fields an action's object result serializes, using the
 * x-ids-select-fields request header. After the action runs, it swaps the result's
 * System.Text.Json formatter for one whose CustomTypeInfoResolver is built from the requested
 * field names. Requests without the header, and results that are not ObjectResult, are left
 * untouched.
 */
using Id.Common.Serialization;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using Microsoft.AspNetCore.Mvc.Formatters;
using System.Text.Json;

namespace Id.Service.WebApiCore.Filters
{
    public class SerializationFilter : IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext context)
        {
            // Only an ObjectResult carries its own formatter collection. Status-only results and
            // other result types pass through.
            if (context.Result is ObjectResult objectResult)
            {
                var selectFields = HeadersTools.Get(context.HttpContext.Request.Headers, "x-ids-select-fields");
                // A missing or empty header keeps the default serialization.
                if (string.IsNullOrEmpty(selectFields) == false)
                {
                    // A serialization by field is needed
                    var formatOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
                    {
                        TypeInfoResolver = new CustomTypeInfoResolver(selectFields.Split(new char[] { ',', ';' }))
                    };

                    // Removing the existing System.Text.Json formatter from this result's
                    // collection ensures the new formatter, with the field filter, is the one
                    // chosen. Formatters set on the result take precedence over the global ones.
                    // Fields may be separated by commas or semicolons, so "id,name;email" selects
                    // three fields.
                    objectResult.Formatters.RemoveType<SystemTextJsonOutputFormatter>();
                    objectResult.Formatters.Add(new SystemTextJsonOutputFormatter(formatOptions));
                }   // if
            }   // if
        }   // OnActionExecuted()


        /// <summary>
        /// Nothing happens before the action, because field selection applies only to the produced
        /// result.
        /// </summary>
        public void OnActionExecuting(ActionExecutingContext context)
        {
        }   // OnActionExecuting()
    }   // SerializationFilter()
}
