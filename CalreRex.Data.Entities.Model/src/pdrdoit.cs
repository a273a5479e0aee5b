/*
 * Holds one double and two strings; SURAIRE_X defaults to zero.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdoit
    {
        public uint NUMENR_XX { get; set; }
        public double SURAIRE_X { get; set; }
        public string CODPAYS_X { get; set; }
        public string DEPT_XXX { get; set; }
    }
}
