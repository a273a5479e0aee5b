/*
 * Maps a citerne row to a CisternInfo. Scalar columns are copied or converted to booleans, and
 * GetCompartments gathers the numbered compartment columns into a list. Those compartment columns
 * are read by name through IntrospectionHelper, so their names are checked only at run time.
 */
using System;
using System.Collections.Generic;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Common.Mapping;
using Id.Common.Introspection;

namespace Id.Cuverie.Info.Mapping.Cistern
{
    public class CiterneToCisternInfo : AbstractGenericMapper<citerne, CisternInfo>
    {
        protected override CisternInfo DoTransformation(citerne source, IMappingContext? context)
        {
            return new CisternInfo
            {
                Code = source.CODCIT_CI,
                Immatriculation = source.IMMATR_CI,
                NumeroPlanChargement = source.NUMCIT_CI,
                Chauffeur = source.CODCHA_CF,
                Transporteur = source.CODTRA_TR,
                Categorie = source.CODCAT_CX,
                GabaritPlateau = source.GABPLA_CI,
                CodeExterne = source.CODEXT_CI,
                Active = MappingTools.StringToBool(source.ACTIVE_CI),
                Fictive = MappingTools.StringToBool(source.FICTIV_CI),
                AvecPompe = MappingTools.StringToBool(source.EPOMPE_CI),
                TourneAujourdhui = MappingTools.StringToBool(source.TRNAJD_CI),
                PoidsVide = source.PDSVID_CI,
                CapaciteHl = source.CAPACI_CI,
                CapaciteMarcs = source.CAPAMA_CI,
                Observations = source.OBSERV_CI,
                Password = source.MCIMDP_CI,
                Balise = source.BALISE_CI,
                GuidCiterne = source.GUIDCI_CI,
                Compartiments = GetCompartments(source)
            };
        }

        /// <summary>
        /// Builds one CisternCompartmentInfo per compartment, in order from 1 to NBCOMP_CI; a count
        /// of zero or less gives an empty list. Column names take a two-digit suffix, so i = 3
        /// reads CPCMIN_03, CPCOMP_03 and HTCOMP_03.
        /// </summary>
        private IList<CisternCompartmentInfo> GetCompartments(citerne source)
        {
            IntrospectionHelper helper = IntrospectionHelper.GetIntrospectionHelper(typeof(citerne));
            IList<CisternCompartmentInfo> compartments = new List<CisternCompartmentInfo>();
            for (int i = 1; i <= source.NBCOMP_CI; i++)
            {
                // The capacities go through Convert.ToDecimal, but the HTCOMP_ value is cast
                // straight to short. That cast works only if the property's boxed value is a
                // short.
                compartments.Add(new CisternCompartmentInfo
                {
                    CapaciteMinimum = Convert.ToDecimal(helper.Get(source, "CPCMIN_" + i.ToString("00"))),
                    CapaciteMaximum = Convert.ToDecimal(helper.Get(source, "CPCOMP_" + i.ToString("00"))),
                    Hauteur = (short)helper.Get(source, "HTCOMP_" + i.ToString("00"))
                });
            }
            return compartments;
        }
    }
}
