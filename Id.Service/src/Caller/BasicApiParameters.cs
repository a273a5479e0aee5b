/*
 * Connection settings a caller reads on every request: BaseUrl is passed into request building,
 * and each AdditionalHeaders entry is added as a request header. The setters are protected, so
 * subclasses fill them in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Id.Service.Caller
{
    /// <summary>
    /// Basic parameters required for initial API calls.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BasicApiParameters
    {
        [DataMember]
        public string BaseUrl { get; protected set; }

        [DataMember]
        public string ApiKey { get; protected set; }

        [DataMember]
        public IDictionary<string, string> AdditionalHeaders { get; protected set; }
    }
}
