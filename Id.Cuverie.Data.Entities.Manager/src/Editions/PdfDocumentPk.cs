/*
 * Identifier key for docpdf rows, matching the inherited Identifier against the GUIDOC_XX column.
 */
namespace Id.Cuverie.Data.Entities.Manager.Editions;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class PdfDocumentPk : AbstractIdentifierPk<docpdf>
{
  public override Expression<Func<docpdf, bool>> ToPredicate() => (x => x.GUIDOC_XX.Equals(this.Identifier));
}
