/*
 * Marker attribute that applies only to methods and carries no data.
 */
using System;

namespace Id.Security.Base
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AllowAnonymousAttribute : Attribute
    {
        public AllowAnonymousAttribute() : base()
        {
        }
    }
}
