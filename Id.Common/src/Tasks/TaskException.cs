/*
 * Exception for task failures, with the usual constructors plus the protected serialization
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Tasks
{
	public class TaskException : Exception
	{
		public TaskException() : base()
		{
		}

		public TaskException(string message) : base(message)
		{
		}

		public TaskException(string message, Exception inner) : base(message, inner)
		{
		}

		protected TaskException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
