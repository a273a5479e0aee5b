/*
 * Converts a ShippingPlan entity into a ShippingPlanInfo. Header fields are copied first, then
 * each line of source.mvtline becomes one ShippingPathInfo in Trajets, in enumeration order. The
 * address is built by joining two parts, and the postal code and town prefer delivery values when
 * those are non-empty.
 */
using System.Collections.Generic;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Model.ShippingPlan;

namespace Id.Cuverie.Info.Mapping.ShippingPlan
{
    /// <summary>ShippingPlan -> ShippingPlanInfo.</summary>
    public class ShippingPlanToShippingPlanInfo : AbstractGenericMapper<Data.Entities.Manager.Movement.ShippingPlan, ShippingPlanInfo>
    {
        /// <summary>
        /// The entity type is written with its namespace path because, inside
        /// Id.Cuverie.Info.Mapping.ShippingPlan, the bare name ShippingPlan resolves to that
        /// namespace, not to the type.
        /// </summary>
        protected override ShippingPlanInfo DoTransformation(Data.Entities.Manager.Movement.ShippingPlan source, IMappingContext context)
        {
            ShippingPlanInfo info = new ShippingPlanInfo()
            {
                Code = source.MovementNumber,
                DateDebut = source.StartDate,
                DateFin = source.EndDate,
                HeureDebut = source.StartHour,
                HeureFin = source.EndHour,
                CodeCiterne = source.Cistern,
                CodeChauffeur = source.Driver
            };

            // Trajets is set to a list on every call and is empty when mvtline has no items,
            // unlike the null that SampleGroupDataToInfo uses for empty lists. A null mvtline
            // throws NullReferenceException in the foreach.
            info.Trajets = new List<ShippingPathInfo>();
            foreach (ShippingPlanLine shippingPlanLine in source.mvtline)
            {
                ShippingPathInfo shippingPathInfo = new ShippingPathInfo();
                shippingPathInfo.HeureArrivee = shippingPlanLine.ArrivalHour;
                shippingPathInfo.DateArrivee = shippingPlanLine.ArrivalDate;
                shippingPathInfo.TempsTrajet = shippingPlanLine.TravelTime;
                shippingPathInfo.TempsChargement = shippingPlanLine.LoadingTime;
                shippingPathInfo.CodeTiers = shippingPlanLine.ThirdCode;
                shippingPathInfo.TiersName = shippingPlanLine.ThirdName;
                // Starting from an empty string keeps Adresse non-null. The parts are appended
                // with nothing between them, so Adress1 "A" and Adress2 "B" give "AB", and two
                // empty parts give "".
                shippingPathInfo.Adresse = "";
                if (!string.IsNullOrEmpty(shippingPlanLine.Adress1))
                {
                    shippingPathInfo.Adresse += shippingPlanLine.Adress1;
                }
                if (!string.IsNullOrEmpty(shippingPlanLine.Adress2))
                {
                    shippingPathInfo.Adresse += shippingPlanLine.Adress2;
                }
                // Each fallback is decided on its own. With DeliveryPostalCode empty and
                // DeliveryTown set, CodePostal comes from PostalCode and Ville comes from
                // DeliveryTown.
                shippingPathInfo.CodePostal = string.IsNullOrEmpty(shippingPlanLine.DeliveryPostalCode) ? shippingPlanLine.PostalCode : shippingPlanLine.DeliveryPostalCode;
                shippingPathInfo.Ville = string.IsNullOrEmpty(shippingPlanLine.DeliveryTown) ? shippingPlanLine.Town : shippingPlanLine.DeliveryTown;
                info.Trajets.Add(shippingPathInfo);
            }

            return info;
        }
    }
}
