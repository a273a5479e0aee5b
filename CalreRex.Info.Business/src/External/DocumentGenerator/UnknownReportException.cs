/*
 * Declares an internal, serializable exception derived from BusinessException whose three
 * constructors pass their arguments unchanged to the matching base constructors.
 */
using Id.Service.Base.Exceptions;
using System;

namespace CalreRex.Info.Business.External.DocumentGenerator
{

    /// <summary>
    /// The type adds no fields, so only state held by the base exception is serialized.
    /// </summary>
    [Serializable()]
    class UnknownReportException : BusinessException
    {
        public UnknownReportException() : base() { }
        public UnknownReportException(string message) : base(message) { }
        public UnknownReportException(string message, Exception innerException) : base(message, innerException) { }
    }
}
