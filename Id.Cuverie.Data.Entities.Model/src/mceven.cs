/*
 * Holds one record of a uint NUMENR_XX, seven strings, two ints and one double.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mceven
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CBLEVE_EV { get; set; }
        public string CODEVE_EV { get; set; }
        public string DEPARR_EV { get; set; }
        public string LIBELL_EV { get; set; }
        public string NOTCIT_EV { get; set; }
        public int NUMORD_EV { get; set; }
        /// <summary>
        /// TPSCIT_EV is a double, while TPSDEF_EV below is an int, so assigning the first to the
        /// second needs a cast, and 7.9 becomes 7.
        /// </summary>
        public double TPSCIT_EV { get; set; }
        public int TPSDEF_EV { get; set; }
        public string TYPEVE_EV { get; set; }
    }
}
