/*
 * Maps SourceType to TargetType with a CopierHelper: under an update context the source's
 * properties are merged into the object it carries, and any other context gets a fresh copy.
 */
using Id.Common.Mapping.Copier;

namespace Id.Common.Mapping
{
    public class SimpleGenericMapper<SourceType, TargetType> : AbstractGenericMapper<SourceType, TargetType>
    {
        protected CopierHelper helper;

        public SimpleGenericMapper()
        {
            helper = new CopierHelper();
        }

        protected override TargetType DoTransformation(SourceType source, IMappingContext context)
        {
            TargetType target = default(TargetType);

            if (context is UpdateMappingContext<TargetType>)
            {
                UpdateMappingContext<TargetType> updateContext = context as UpdateMappingContext<TargetType>;
                // With no object to update, the default of TargetType is returned and nothing is
                // copied.
                if (updateContext.Data == null)
                {
                    return target;
                }
                target = helper.MergeFields<SourceType, TargetType>(typeof(SourceType), source, typeof(TargetType), updateContext.Data);
            }
            else
            {
                // The cast fails if the chosen copier returns another type; for example,
                // PrimitiveCopier hands back an int for a long target.
                target = (TargetType)helper.MapField(typeof(SourceType), source, typeof(TargetType));
            }

            return target;
        }
    }
}
