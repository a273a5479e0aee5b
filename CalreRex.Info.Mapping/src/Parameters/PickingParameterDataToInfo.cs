/*
 * Builds a PickingParameterInfo from a user's picking-mode row in three steps. It first sets the
 * plain fields and the default team and vehicle, then the optional optical sort settings, and then
 * the API settings.
 */
using CalreRex.Info.Model.Parameters;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Parameters
{
  /// <summary>
  /// Représente la gestion des mappings pour les paramètres d'un mode cueilleur.
  /// </summary>
  public class PickingParameterDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.putimcu, PickingParameterInfo>
  {
    protected override PickingParameterInfo DoTransformation(EntityTypes.putimcu source, Id.Common.Mapping.IMappingContext context)
    {
      var result = new PickingParameterInfo
      {
        User = source.CODUTI_UT,
        Profile = source.PROFIL_CU,
        Deposit = source.CENDEP_CU,
        Center = source.CENPRS_CU,
        ManageAdvancement = source.SAIAVC_CU,
        ViewAdvancement = source.VISAVC_CU,
        SendType = source.TYPENV_CU,
        DefaultValues = new PickingDefaultValues()
        {
          HarvestTeam = source.DEFEQU_CU,
          Vehicle = source.DEFVEH_CU
        }
      };

      // Optical sort settings are attached only when both the portal and screen identifiers are
      // non-empty; if only one of them is set, OpticalSort keeps whatever value the new object was
      // created with.
      if(!string.IsNullOrEmpty(source.IDTOPT_CU) && !string.IsNullOrEmpty(source.ECROPT_CU))
      {
        result.OpticalSort = new OpticalSortUserSettings()
        {
          PortalIdentifier = source.IDTOPT_CU,
          ScreenIdentifier = source.ECROPT_CU
        };
      }

      // API settings are always created, whatever the service account and sector column values
      // are.
      result.ApiSettings = new HarvestFollowUpApiParameters()
      {
        UseServiceAccount = source.CPTSRV_CU,
        Sector = source.SECTEU_CU
      };

      return result;
    }
  }
}
