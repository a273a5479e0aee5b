/*
 * Exception type with the usual four constructors. The protected one rebuilds it from
 * SerializationInfo during serialization.
 */
using System.Runtime.Serialization;
using NLog;

namespace Id.Service.Caller
{
	[Serializable]
	public class ExternalApiException : Exception
	{
		public ExternalApiException()
		{
		}

		public ExternalApiException(string message)
			: base(message)
		{
		}
		
		public ExternalApiException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ExternalApiException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
