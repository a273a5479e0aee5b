/*
 * Maps a citabaq abacus row to a CisternCompartmentAbacusInfo, copying the volume and turning the
 * text height into an integer through GetHeight.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;
using Id.Common.Text;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class CisternCompartmentAbacusDataToInfo : AbstractGenericMapper<citabaq, CisternCompartmentAbacusInfo>
    {
        protected override CisternCompartmentAbacusInfo DoTransformation(citabaq source, IMappingContext? context)
        {
            return new CisternCompartmentAbacusInfo
            {
                Hauteur = GetHeight(source.HTVIDE_CA),
                Volume = source.VOLUME_CA
            };
        }

        /// <summary>
        /// Strips leading zeros, then whitespace, before parsing: "0042" gives 42, while "000" or
        /// "" give 0. A null input makes it throw, and so does int.Parse when non-digits remain.
        /// </summary>
        private int GetHeight(string heightStr)
        {
            string streamlinedValue = StringExtensions.RemoveWhitespace(heightStr.TrimStart('0'));
            // Quelle que soit l'uniformisation de la mesure (dm ou mm), on ne s'occupe pas d'eventuelles décimales ici.
            if (string.IsNullOrEmpty(streamlinedValue))
            {
                return 0;
            }

            return int.Parse(streamlinedValue);
        }
    }
}
