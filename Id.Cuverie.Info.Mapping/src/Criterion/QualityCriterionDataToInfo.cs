using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Criterion;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Criterion
{
    /// <summary>
    /// Maps a quality criterion row, including its numeric constraints and behaviour flags.
    /// </summary>
    public class QualityCriterionDataToInfo : AbstractGenericMapper<pcritqu, QualityCriterionInfo>
    {
        /// <summary>
        /// The display order is parsed with int.Parse, so an order value that is not numeric
        /// throws. An empty or null order gives 0.
        /// </summary>
        protected override QualityCriterionInfo DoTransformation(pcritqu source, IMappingContext? context)
        {
            // The code, labels and numeric lengths are copied as they are, without HandleString,
            // unlike the reverse mapper. Labels therefore come through exactly as stored.
            return new QualityCriterionInfo()
            {
                Code = (source.CODCRQ_CQ),
                Label = source.LIBCRQ_CQ,
                ShortLabel = source.LIBRED_CQ,
                DataType = EnumHelper.ToEnum<QualityCriterionDataType>(source.TYPDON_CQ),
                Constraints = new QualityCriterionConstraintInfo()
                {
                    // Integer part of the numeric type. May be 0 if not specified.
                    Integerlength = source.LONENT_CQ,

                    // Decimal part of the numeric type. May be 0 if not specified.
                    DecimalLength = source.LONDEC_CQ,

                    // Minimum value allowed for this quality criterion. May be null.
                    MinValue = source.VALMIN_CQ,

                    // Maximum value allowed for this quality criterion. May be null.
                    MaxValue = source.VALMAX_CQ,

                    // Indicates wether modification of an already set value are allowed or not.
                    BlockedValue = MappingTools.StringToBool(source.VALBLQ_CQ)
                },

                // Indicates purpose of CCRQAS_CQ value. It may be  based on a provider type or directly associated criterion.
                ThirdType = source.TYPTIE_CQ,

                // Indicates if the user will be able to set a value upon it. May be null.
                AssociatedValueCode = source.CCRQAS_CQ,

                // Indicates whether the value will be settable in shipping plan.
                EditShippingPlan = MappingTools.StringToBool(source.EDTPLC_CQ),

                // Indicates whether the 'Helper in field localisation' feature will be active.
                LocationHelperControl = MappingTools.StringToBool(source.CTLALO_CQ),

                // Indicates whether the release process may be controlled depending on this quality criterion.
                LiberationControlSubmit = MappingTools.StringToBool(source.CTLCFR_CQ),

                // Indicates whether the data is active (1) or not ('0')
                ActiveData = MappingTools.StringToBool(source.ACTIVE_XX),

                // Order number
                Order = string.IsNullOrEmpty(source.ORDRES_XX) ? 0 : int.Parse(source.ORDRES_XX)
            };
        }
    }
}
