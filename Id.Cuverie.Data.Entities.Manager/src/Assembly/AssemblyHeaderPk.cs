/*
 * Composite key of three strings (type, product, project) for assembe header rows. Equality,
 * hashing and the query predicate all use the same three fields. It omits the line number that
 * AssemblyDetailPk adds.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Assembly
{
    public class AssemblyHeaderPk : IPrimaryKey<assembe>, IEquatable<AssemblyHeaderPk>
    {
        #region Properties

        /// <summary>
        /// Assemble Type
        /// </summary>
        public required string Type { get; set; }

        /// <summary>
        /// Asemble product code
        /// </summary>
        public required string Product { get; set; }
        /// <summary>
        /// Project of the assemble
        /// </summary>
        public required string Project { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            return Equals(obj as AssemblyHeaderPk);
        }

        public bool Equals(AssemblyHeaderPk? other)
        {
            // Ordinal, case-sensitive comparison of all three fields. A null other gives false.
            return other != null &&
                   Type == other.Type &&
                   Product == other.Product &&
                   Project == other.Project;
        }

        /// <summary>
        /// Lets a key held only as IPrimaryKey&lt;assembe&gt; compare by value. Other key types
        /// cast to null and compare unequal.
        /// </summary>
        public bool Equals(IPrimaryKey<assembe>? other)
        {
            return Equals(other as AssemblyHeaderPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Type, Product, Project);
        }

        public Expression<Func<assembe, bool>> ToPredicate()
        {
            // Maps Type, Product and Project onto TYPASS_AA, CODPRO_AA and PROJET_AA as one
            // translatable filter.
            return x => x.TYPASS_AA.Equals(Type) &&
                        x.CODPRO_AA.Equals(Product) &&
                        x.PROJET_AA.Equals(Project);
        }

        #endregion
    }
}
