/*
 * Flat record of string columns plus one double; with no initializers, every string starts null
 * and QTREEL_ME starts at 0.
 */
namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct
{
    public class OenologicalProductQuantity
    {
        public string CODTIE_TI { get; set; }
        public string CODPRO_PR { get; set; }
        public string NUMLOT_PO { get; set; }
        public string POUNIS_PR { get; set; }
        public string LOTACT_PO { get; set; }
        public string DATLIM_PO { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODLIE_LI { get; set; }
        public double QTREEL_ME { get; set; }
    }
}
