/*
 * Base exception for security errors. LoginValidation.IsValid throws it for a null, unknown or
 * user-mismatched login, and catching it also catches its subclasses.
 */
namespace Id.Security.Base
{
	using System;

	[Serializable]
	public class SecurityException : Exception
	{
		public SecurityException() : base()
		{
		}

		public SecurityException(string message) : base(message)
		{
		}

		public SecurityException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected SecurityException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
