/*
 * Maps a pannees row to a YearInfo holding only its ANNEEV_XX year; no other column is read.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class YearDataToInfo : AbstractGenericMapper<pannees, YearInfo>
{
    protected override YearInfo DoTransformation(pannees source, IMappingContext context)
    {
        return
            new YearInfo()
            {
                Year = source.ANNEEV_XX,
            };
    }
}
