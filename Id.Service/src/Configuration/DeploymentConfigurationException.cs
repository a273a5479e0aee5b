/*
 * Exception for deployment configuration errors; it derives from ConfigurationErrorsException, so
 * handlers for that base type also catch it, and passes message, inner exception or serialization
 * data straight to the base constructors.
 */
using System;
using System.Configuration;
using System.Runtime.Serialization;

namespace Id.Service.Configuration;

public class DeploymentConfigurationException : ConfigurationErrorsException, ISerializable
{
    public DeploymentConfigurationException()
    {
    }

    public DeploymentConfigurationException(string message) : base(message)
    {
    }

    public DeploymentConfigurationException(string message, Exception innerException) : base(message, innerException)
    {
    }

    protected DeploymentConfigurationException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}
