/*
 * Composite key of four strings (type, product, project and line) that identifies one assembd
 * detail row. Equality and hashing use the same four fields, so equal keys share a hash.
 * ToPredicate turns the same values into a query filter over assembd. It extends the three-field
 * AssemblyHeaderPk with the line.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Assembly
{
    public class AssemblyDetailPk : IPrimaryKey<assembd>, IEquatable<AssemblyDetailPk>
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

        /// <summary>
        /// Line detail
        /// </summary>
        public required string Line { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            // Any argument that is not an AssemblyDetailPk becomes null through as, so the typed
            // overload returns false.
            return Equals(obj as AssemblyDetailPk);
        }

        public bool Equals(AssemblyDetailPk? other)
        {
            // The string == operator compares ordinally and is case-sensitive. A null other
            // returns false before any field is read.
            return other != null &&
                   Type == other.Type &&
                   Product == other.Product &&
                   Project == other.Project &&
                   Line == other.Line;
        }

        public bool Equals(IPrimaryKey<assembd>? other)
        {
            return Equals(other as AssemblyDetailPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Type, Product, Project, Line);
        }

        /// <summary>
        /// Returned as an expression tree so a query provider can translate it. The lambda captures
        /// this, so the properties are read when the filter runs, and editing the key afterwards
        /// changes what it matches.
        /// </summary>
        public Expression<Func<assembd, bool>> ToPredicate()
        {
            return x => x.TYPASS_AA.Equals(Type) &&
                        x.CODPRO_AA.Equals(Product) &&
                        x.PROJET_AA.Equals(Project) &&
                        x.NUMLIG_AB.Equals(Line);
        }

        #endregion
    }
}
