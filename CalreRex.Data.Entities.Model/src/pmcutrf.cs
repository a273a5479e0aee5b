/*
 * Holds one pmcutrf record whose properties come in _ID and _TR pairs for three prefixes.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcutrf
    {
        public uint NUMENR_XX { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// Unlike the other two _ID properties, which are strings, this one is a double.
        /// </summary>
        public double P2WTCK_ID { get; set; }
        public bool P2WTCK_TR { get; set; }
        public string VTKPES_ID { get; set; }
        public bool VTKPES_TR { get; set; }
        public string VTKTRP_ID { get; set; }
        public bool VTKTRP_TR { get; set; }
    }
}
