/*
 * Business key for pmcuact records that turns its identifier into the matching primary key.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

/// <summary><inheritdoc /></summary>
public class PaletteActionKey : AbstractIdentifierBusinessKey<pmcuact>
{
    /// <summary><inheritdoc /></summary>
    public override IPrimaryKey<pmcuact> ToPrimaryKey()
    {
        // Each call builds a new key object carrying the inherited Identifier.
        return new PaletteActionPk { Identifier = Identifier };
    }
}
