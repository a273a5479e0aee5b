/*
 * Plain data holder for one marc composition record: nullable text fields, an optional operation
 * instant, a validity flag, a movement number of any type and a decimal volume, with no behaviour
 * of its own.
 */
namespace Id.Cuverie.Info.Business.Center.PressCenter
{
    public class MarcComposition
    {
        public string? Town { get; set; }
        public string? GrapeWine { get; set; }
        public string? FractionType { get; set; }
        public string? Ranking { get; set; }
        public string? Origin { get; set; }
        public string? MarcNumber { get; set; }
        public string? Claim { get; set; }
        public DateTime? OperationInstant { get; set; }
        public string? MarcType { get; set; }
        public string? Company { get; set; }
        public string? CustomData { get; set; }
        /// <summary>
        /// A new instance starts with IsValid false.
        /// </summary>
        public bool IsValid { get; set; }
        public string? Year { get; set; }
        /// <summary>
        /// Typed as object, so callers must cast it when reading.
        /// </summary>
        public object? MovementNumber { get; set; }
        public string? Operation { get; set; }
        /// <summary>
        /// Volume is not nullable, so an unset instance reports 0 rather than null.
        /// </summary>
        public decimal Volume { get; set; }


    }
}
