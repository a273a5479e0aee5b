#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdoit
    {
    }
}
