/*
 * Holds one prglend record. Its CODRGL_RL string also appears on prglene.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prglend
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODRGL_RL { get; set; }
        public bool CPTARR_RL { get; set; }
        public string DESTIN_XX { get; set; }
        /// <summary>
        /// A double; the type does not bound it to any range.
        /// </summary>
        public double POURCE_RL { get; set; }
    }
}
