/*
 * An exception subtype of BusinessException whose constructors pass their arguments unchanged to
 * the matching base constructors.
 */
using Id.Service.Base.Exceptions;
using System;
using System.Runtime.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort
{
    public class OpticalSortException : BusinessException
    {
        public OpticalSortException()
        {
        }

        public OpticalSortException(string message) : base(message)
        {
        }

        public OpticalSortException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor; the base restores all state, since this class adds no fields.
        /// </summary>
        protected OpticalSortException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
