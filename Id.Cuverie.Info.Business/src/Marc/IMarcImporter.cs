/*
 * Marc import modes and an internal contract to import or remove Marc data.
 */
using Id.Cuverie.Model.Marc;

namespace Id.Cuverie.Info.Business.Marc;

public enum ModeImportMarc {
    ImportWeighingCall,
    ImportBelon
}

internal interface IMarcImporter {
	Task Import(MarcInfo marc);

	Task Remove(MarcIdentifierInfo marcId);
}
