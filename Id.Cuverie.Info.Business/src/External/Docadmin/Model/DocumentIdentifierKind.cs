/*
 * Three ways of identifying a document, with default values 0-2.
 */
namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public enum DocumentIdentifierKind {
	UniqueKey,
	DocumentNumber,
	InvoiceNumber
}
