/*
 * Groups the source and destination articles and units with a partcnv record, an IsConverted flag
 * and a double Conv value for one conversion.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Articles;

public class ArticleConversionParameter {
    public particl SourceArticle { get; set; }

    public particl DestinationArticle { get; set; }

    public punifac SourceUnit { get; set; }

    public punifac DestinationUnit { get; set; }

    public partcnv Conversion { get; set; }

    public bool IsConverted { get; set; }

    public double Conv { get; set; }
}
