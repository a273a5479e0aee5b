/*
 * Adds a GET helper to the Process2Wine caller. It wraps the path in a BasicRequest, sends it, and
 * passes the response to a new response reader, which returns the deserialized body or throws on a
 * failed status.
 */
using CalreRex.Info.Business.Parameters;
using Id.Common.Exceptions.Data;
using Id.Common.Serialization;
using Id.Service.Caller;
using NLog;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.External.Process2Wine
{
    public static class Process2WineApiCallerExtensions
    {


        public static async Task<T?> DoGetCall<T>(this Process2WineApiCaller caller, string path)
        {
            var request = new BasicRequest(path);
            var response = await caller.Get(request);
            var reader = new Process2WineResponseReader();
            return reader.AnalyseResponse<T>(request, response);
        }
    }
}
