using System;

namespace Id.Common.Validation
{
    /// <summary>
    /// Provides data for the BeforeValidation and AfterValidation events
    /// </summary>
    public class ValidationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the validation context.
        /// </summary>
        public ValidationContext Context
        {
            get;
            set;
        }

        /// <summary>
        /// The context is shared by reference, so handlers observe the live result.
        /// </summary>
        public ValidationEventArgs(ValidationContext context)
        {
            this.Context = context;
        }
    }
}
