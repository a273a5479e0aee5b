using System;

namespace Id.Service.Swagger
{
    /// <summary>
    /// Use to describe http execution header. Use it on method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerHeaderAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the name of the header.
        /// </summary>
        /// <value>
        /// The name of the header.
        /// </value>
        public String HeaderName { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public String Description { get; set; }
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public String DefaultValue { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is required; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsRequired { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwaggerHeaderAttribute"/> class.
        /// </summary>
        /// <param name="headerName">Name of the header.</param>
        /// <param name="description">The description.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="required">if set to <c>true</c> [required].</param>
        public SwaggerHeaderAttribute(String headerName, String? description = default, String? defaultValue = default, Boolean required = false)
        {
            // Description and DefaultValue may be null; the operation filter copies them as they
            // are.
            HeaderName = headerName;
            Description = description;
            DefaultValue = defaultValue;
            IsRequired = required;
        }
    }
}
