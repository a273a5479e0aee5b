/*
 * Writes a WineTankInfo into a cuve entity and returns that same entity. The entity is either the
 * one carried by an UpdateMappingContext<cuve> or a new one keyed by source.Code. Columns are then
 * assigned in sequence: text through MappingTools.HandleString, flags through BoolToString, enums
 * through EnumHelper.Description, dates through ToDateString and ToTimeString, and decimals cast
 * to double, reversing WineTankDataToInfo.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.WineTank
{
    /// <summary>WineTankInfo -> cuve (mapping reciproque de <see cref="WineTankDataToInfo"/>).</summary>
    public class WineTankInfoToData : AbstractGenericMapper<WineTankInfo, cuve>
    {
        protected override cuve DoTransformation(WineTankInfo source, IMappingContext context)
        {
            // Si le contexte porte deja une entite d'origine (mise a jour), on travaille dessus ;
            // sinon on cree une nouvelle instance.
            cuve data = context is UpdateMappingContext<cuve> update
                          ? update.Data
                          : new cuve { CODCUV_CU = source.Code };

            // On the update path, CODCUV_CU keeps the value already in the entity even if
            // source.Code differs. A null context fails the type test and creates a new entity. An
            // update context whose Data is null throws NullReferenceException at this first
            // assignment.
            data.CODLIE_LI = MappingTools.HandleString(source.Location);
            data.CODSIT_SE = MappingTools.HandleString(source.Site);
            data.TYPCUV_CU = MappingTools.HandleString(source.TankType);
            data.TYPFRO_CU = MappingTools.HandleString(source.ColdType);
            data.TYPUTI_CU = MappingTools.HandleString(source.UseType);
            data.CREGIE_CU = MappingTools.HandleString(source.AdminInventoryCode);
            data.CAPACI_CU = source.Capacity;
            data.CRMINI_CU = source.FermentationEmpty;
            data.CRMAXI_CU = source.MaxEmpty;
            data.COORDX_CU = source.XCoordinates;
            data.COORDY_CU = source.YCoordinates;
            data.DIMENS_CU = source.Dimension;
            // Level is narrowed with an explicit short cast, so only values from -32768 to 32767
            // are stored unchanged.
            data.NIVEAU_CU = (short)source.Level;
            // Description is paired with the EnumHelper.ToEnum call on reading; both must map the
            // same text to the same member for Shape to read back identically.
            data.FORMCU_CU = EnumHelper.Description(source.Shape);
            data.DATSER_CU = MappingTools.ToDateString(source.CommissioningDate);
            data.CODSTA_ST = MappingTools.HandleString(source.Stage);
            data.CODPRO_PR = MappingTools.HandleString(source.Product);
            // Converting decimal to double keeps about 15 to 17 significant digits, so a volume
            // with more digits is rounded when stored.
            data.VOLUME_CU = (double)source.Volume;
            data.NBKILO_XX = source.Kilos;
            data.PROREF_CU = MappingTools.HandleString(source.ReferenceProduct);
            data.VOLREF_CU = (double)source.ReferenceVolume;
            data.ARCPRO_CU = source.ArchiveProduct;
            data.ARCVOL_CU = (double)source.ArchiveVolume;
            data.MVTPRO_CU = MappingTools.HandleString(source.ProductAllMovements);
            data.MVTVOL_CU = (double)source.VolumeAllMovements;
            data.MVTPRV_CU = MappingTools.HandleString(source.ProductValidMovements);
            data.MVTVOV_CU = (double)source.VolumeValidMovements;
            // BoolToString is the counterpart of the StringToBool calls used on reading, and every
            // flag column below goes through it.
            data.ACTIVE_CU = MappingTools.BoolToString(source.Active);
            data.FICTIV_CU = MappingTools.BoolToString(source.Fictitious);
            data.AGITAT_CU = MappingTools.BoolToString(source.Agitation);
            data.SCHAUD_CU = MappingTools.BoolToString(source.Hot);
            data.BELOND_CU = MappingTools.HandleString(source.UnloadingBelonType);
            data.CUVFUT_CU = MappingTools.BoolToString(source.Barrel);
            data.ANOCHA_CU = MappingTools.BoolToString(source.ChaptalizationAnomaly);
            // FirstInput is split into a date column and a time column, mirroring the MakeDateTime
            // call that rebuilds it from DATMOU_CU and HEUMOU_CU.
            data.DATMOU_CU = MappingTools.ToDateString(source.FirstInput);
            data.HEUMOU_CU = MappingTools.ToTimeString(source.FirstInput);
            data.DATDER_CU = MappingTools.ToDateString(source.LastInput);
            data.CHAPTA_CU = MappingTools.BoolToString(source.Chaptalized);
            data.LEVURE_CU = MappingTools.BoolToString(source.Yeast);
            data.AJMCHA_CU = MappingTools.BoolToString(source.MustAfterChaptalization);
            data.FERMOU_CU = EnumHelper.Description(source.OpenClose);
            data.TAMPON_CU = MappingTools.BoolToString(source.Buffer);
            data.CPRDES_CU = MappingTools.HandleString(source.Recipient);
            data.CPRVOL_CU = (double)source.RecipientVolume;
            data.ANNFAB_CU = MappingTools.HandleString(source.ManufactureYear);
            data.FOURNI_CU = MappingTools.HandleString(source.Vendor);
            data.STATUT_CU = MappingTools.HandleString(source.Status);
            data.LOTFUT_CU = MappingTools.HandleString(source.BatchNumber);
            // The same short narrowing as for Level applies to Height: only values from -32768 to
            // 32767 are stored unchanged.
            data.HAUTEU_CU = (short)source.Height;
            data.VANUM1_CU = source.NumericParameter1;
            data.VANUM2_CU = source.NumericParameter2;
            data.VATXT1_CU = MappingTools.HandleString(source.TextParameter1);
            data.VATXT2_CU = MappingTools.HandleString(source.TextParameter2);
            data.VATXT3_CU = MappingTools.HandleString(source.TextParameter3);
            data.OBSERV_CU = MappingTools.HandleString(source.Observations);
            data.OBDEG1_CU = MappingTools.HandleString(source.TastingObservation1);
            data.OBDEG2_CU = MappingTools.HandleString(source.TastingObservation2);
            data.TRFAPI_CU = MappingTools.BoolToString(source.SendToApi);
            data.CAZEFF_CU = MappingTools.BoolToString(source.NitrogenSupplementationDone);
            data.CAZANO_CU = MappingTools.BoolToString(source.ViewAnomalies);
            data.CODBAR_CU = MappingTools.HandleString(source.BarCode);

            // On the update path, the returned object is the same instance as update.Data, so any
            // holder of that entity sees these assignments directly.
            return data;
        }
    }
}
