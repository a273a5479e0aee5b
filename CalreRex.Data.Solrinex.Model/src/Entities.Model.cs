using BriroDor.EntityFramework.Core.Converters;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Model;

public partial class Entities
{
    /// <summary>
    /// Every table is keyed by its NUMENR_XX record number, the key the managers return. Flags and
    /// dates are stored as text through the converters, as in the base model.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.UseCollation("latin1_swedish_ci")
            .HasCharSet("latin1");

        foreach (var entityType in modelBuilder.Model.GetEntityTypes().ToList())
        {
            var entity = modelBuilder.Entity(entityType.ClrType);
            entity.HasKey("NUMENR_XX").HasName("PRIMARY");
            entity.Property("NUMENR_XX").HasColumnType("int(10) unsigned");
            foreach (var property in entityType.ClrType.GetProperties())
            {
                if (property.PropertyType == typeof(bool))
                {
                    entity.Property(property.Name).HasConversion<BoolToStringConverter>().IsFixedLength().HasMaxLength(1);
                }
                else if (property.PropertyType == typeof(DateOnly?))
                {
                    entity.Property(property.Name).HasConversion<NullableDateOnlyToStringConverter>().HasMaxLength(8);
                }
                else if (property.PropertyType == typeof(string) && property.Name != "TPATCH_TP")
                {
                    entity.Property(property.Name).HasMaxLength(100);
                }
            }
        }
    }
}
