using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Surfaces;

/// <summary>
/// BusinessKey
///
/// </summary>
public class PropertyTypeKey : AbstractCodeBusinessKey<pfairev> {
    /// <summary>
    /// Turns the business code into the primary key for a pfairev lookup.
    /// </summary>
    public override IPrimaryKey<pfairev> ToPrimaryKey() {
        return new PropertyTypePk { Code = Code };
    }
}
