/*
 * Fills the tags in a report template's message with data. Email selects the mail text and any
 * other type the SMS text, then a TextTagMerger substitutes values through the provider.
 */
using Id.Common.Text.Fusion;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Business.Base;

public class FusionReportHelper(modeta report)
{
    public async Task<string> ReplaceTags<T>(FusionTextType type, ITagValueProvider<T> provider, T data)
    {
        string text = type == FusionTextType.Email ? report.MESMAI_MO : report.MESSMS_MO;
        TextTagMerger<T> merger = new TextTagMerger<T>(provider);

        return await merger.ReplaceTags(text, data);
    }
}
