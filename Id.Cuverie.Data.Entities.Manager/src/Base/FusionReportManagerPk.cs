/*
 * Key for modeta rows made of the inherited Code plus a template type fixed at construction.
 * Equality needs both to match, and the predicate filters CODETA_MO and TYPETA_MO.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class FusionReportManagerPk : AbstractCodePk<modeta>, IEquatable<FusionReportManagerPk>
    {
        /// <summary>
        /// Supplied through the constructor, either directly or by a subclass such as
        /// CisternNotificationModelPk.
        /// </summary>
        private string templateType;
        public FusionReportManagerPk(string templateType)
        {
            this.templateType = templateType;
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as FusionReportManagerPk);
        }

        public bool Equals(FusionReportManagerPk? other)
        {
            // The base comparison must also succeed, so equality depends on AbstractCodePk's own
            // rules too.
            return other != null && base.Equals(other) &&
                base.Code == other.Code &&
                this.templateType == other.templateType;
        }

        public override Expression<Func<modeta, bool>> ToPredicate()
        {
            return x => x.CODETA_MO.Equals(this.Code) && x.TYPETA_MO.Equals(templateType);
        }
    }
}
