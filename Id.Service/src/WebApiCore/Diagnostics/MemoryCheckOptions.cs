namespace Id.Service.WebApiCore.Diagnostics
{
    /// <summary>
    ///     Per registration options for MemoryHealthCheck.
    /// </summary>
    public class MemoryCheckOptions
    {
        /// <summary>
        /// Gets or sets the failure threshold. If the allocated bytes exceed the threshold, the health check will fail. The default value is 1 GB.
        /// </summary>
        public long Threshold { get; set; } = 1024L * 1024L * 1024L;
    }  // MemoryCheckOptions
}
