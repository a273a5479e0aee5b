/*
 * Association kinds a Field carries; MetaData.GetFieldsByType filters fields by kind.
 */
namespace Id.Common.Meta
{
    public enum AssociationKind
    {
        None,
        ManyToOne
    }
}
