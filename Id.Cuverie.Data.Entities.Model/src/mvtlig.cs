/*
 * Holds one record of a uint NUMENR_XX, twenty strings and nine doubles, and gives a Clone method
 * that returns MemberwiseClone as object, so callers must cast the result back to mvtlig. Every
 * property is a string or a value type, so the copy and the source share no object that can be
 * changed through either. NUMENR_XX is copied too, whereas mvtana's Clone sets it to 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtlig
    {
        public uint NUMENR_XX { get; set; }
        public string CODDES_ML { get; set; }
        public string CODOPE_OP { get; set; }
        public string CODORI_ML { get; set; }
        public string DATOPE_MO { get; set; }
        public string FERMOU_CU { get; set; }
        public string HEUOPE_MO { get; set; }
        public string LIEORI_ML { get; set; }
        public string NUMLIG_ML { get; set; }
        public string NUMLOT_ML { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_ML { get; set; }
        /// <summary>
        /// PARAM1_ML to PARAM3_ML are three separate doubles.
        /// </summary>
        public double PARAM1_ML { get; set; }
        public double PARAM2_ML { get; set; }
        public double PARAM3_ML { get; set; }
        public string PRODES_ML { get; set; }
        public string PROORI_ML { get; set; }
        /// <summary>
        /// QTEDES_ML and QTEORI_ML, like the VOFDES/VOFORI and VOLDES/VOLORI pairs below, come as
        /// DES and ORI twins, all doubles.
        /// </summary>
        public double QTEDES_ML { get; set; }
        public double QTEORI_ML { get; set; }
        public string SITORI_ML { get; set; }
        public string TIEORI_ML { get; set; }
        public string TYPDES_ML { get; set; }
        public string TYPLIG_ML { get; set; }
        public string TYPMVT_MV { get; set; }
        public string TYPORI_ML { get; set; }
        public string VALIDE_ML { get; set; }
        public double VOFDES_ML { get; set; }
        public double VOFORI_ML { get; set; }
        public double VOLDES_ML { get; set; }
        public double VOLORI_ML { get; set; }
        /// <summary>
        /// VOLUME_ML is a double here, as in mvtaff, but an int in mvtlcc.
        /// </summary>
        public double VOLUME_ML { get; set; }

        /// <summary>
        /// Shallow copy: a new row with the same column values, key included.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
