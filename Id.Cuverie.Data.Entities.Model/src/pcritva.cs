/*
 * All-string row apart from its uint NUMENR_XX; it carries CODCRQ_CQ, which also appears in
 * pcritqu, alongside its own value code and label.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class pcritva
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string CODVAL_CQ { get; set; }
        public string CVALAS_CQ { get; set; }
        public string EXCALO_CQ { get; set; }
        public string GRPCRQ_CQ { get; set; }
        public string LIBVAL_CQ { get; set; }
    }
}
