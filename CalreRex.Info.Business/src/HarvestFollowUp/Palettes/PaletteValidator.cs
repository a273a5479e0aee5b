/*
 * Validates a palette before it is saved by adding failures to a ValidationResult rather than
 * throwing. DoValidation first loads the stored copy of the palette by identifier, which is null
 * for a new one. It then checks required fields, external-code uniqueness, surface coupling and
 * that referenced codes exist. After that it runs the custom-data rules, the per-field
 * modification rights and the day/team locks, and all three compare against that stored copy. A
 * ProfileHelper built in the constructor tells which workflow profile the user has, and that
 * profile drives the custom-data, rights and weighed-state rules. Inactive custom-data slots are
 * set to null on the validated object, so validation also changes its input.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Model.Base;
using Id.Common.Condition;
using Id.Common.Introspection;
using Id.Common.Mapping;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes {

	/// <summary>
	/// Validation métier : Palette
	/// </summary>
	public class PaletteValidator : AbstractAsyncValidator<PaletteInfo> {

		/// <summary>
		/// Data-access wrapper; its Dal property is the connection handed to every helper,
		/// condition and manager call below.
		/// </summary>
		private IDalApports dal;

		/// <summary>
		/// Built once in the constructor with the user context taken at that moment, so every
		/// profile question asked by this instance is answered for that user.
		/// </summary>
		private ProfileHelper profileHelper;

		public PaletteValidator(IDalApports dal) {
			this.dal = dal;
			profileHelper = new ProfileHelper(this.dal.Dal, CalreRex.Info.Business.Security.UserHelper.CreateUserContext());
		}

		/// <summary>
		/// Failures accumulate, so one call can report many problems. The three private checks run
		/// after the field checks, in the order custom data, modification rights, locks, and all
		/// receive the same stored copy.
		/// </summary>
		protected override async Task DoValidation(PaletteInfo obj, ValidationResult result, CancellationToken cancellationToken = default) {

			ILanteNiaDal dal = this.dal.Dal;
			// Null when the identifier is empty (new palette); the later steps use it to tell
			// which fields changed and which old date/team must also be checked for locks.
			PaletteInfo? current = GetCurrentPalette(obj.Identifier);

			Check(result, Conditions.IsRequired(), obj.ExternalCode, "ExternalCode", "Le code palette est obligatoire");
			// vérification du caractère unique
			if (!string.IsNullOrEmpty(obj.ExternalCode) && !obj.CurrentState.IsOneOf(new string[] { "ENC", "REC", "DEC", "PES" })) {
				// Reached only when an external code is given and the current state is none of
				// ENC, REC, DEC or PES; palettes in those states skip the duplicate search.
				PaletteHelper tool = new PaletteHelper(dal);
				PaletteInfo? check = await tool.GetActivePaletteByExtern(obj.Year, obj.ExternalCode);
				// A match carrying the same identifier is the palette being updated, so it is not
				// counted as a duplicate.
				if (check != null && !check.Identifier.Equals(obj.Identifier)) {
					result.AddFailure(new ValidationFailure("CodeExterne", obj.ExternalCode, $"Une palette active existe déjà avec le code externe '{obj.ExternalCode}'"));
				}
			}
			// vérification du couplage avec la surface
			if (!string.IsNullOrEmpty(obj.VinitecaSurfaceIdentifier) && !string.IsNullOrEmpty(obj.SurfaceIdentifier)) {
				// Having both identifiers is rejected, and in that case the harvester checks of
				// the next branch do not run.
				result.AddFailure(new ValidationFailure("surface", null, $"la palette ne peut pas être liée à une surface iDViniteca et une surface calreRex en même temps"));
			} else if (!string.IsNullOrEmpty(obj.SurfaceIdentifier)) {
				// Only a calreRex surface needs a harvester; the harvester must be given and must
				// exist as a third-party record.
				Check(result, Conditions.IsRequired(), obj.Harvester, "Livreur", $"Le livreur doit être spécifié pour attacher à une surface calreRex");
				await Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IHarvesterManager>(dal), new ThirdPk() {
					Code = obj.Harvester
				}, "Livreur", "Le livreur n'existe pas");
			}
			// The year must be present and must also exist in the years table.
			Check(result, Conditions.IsRequired(), obj.Year, "Annee", "L'année est obligatoire");
			await Validation.CheckAsync(result, new DataExistsCondition<pannees>(dal), new YearPk() {
				Year = obj.Year
			}, "Annee", "L'année n'existe pas");
			// The grape variety is checked unconditionally, whereas town, team, product and
			// quality note are checked only when non-empty.
			await Validation.CheckAsync(result, new DataExistsCondition<pcepage>(dal), new GrapeVarietyPk() {
				Code = obj.GrapeVariety
			}, "Cepage", "Le cépage n'existe pas");
			if (!string.IsNullOrEmpty(obj.Town)) {
				await Validation.CheckAsync(result, new DataExistsCondition<pcommun>(dal), new TownPk() {
					Code = obj.Town
				}, "Commune", "La commune n'existe pas");
			}
			if (!string.IsNullOrEmpty(obj.HarvestTeam)) {
				await Validation.CheckAsync(result, new DataExistsCondition<pequipe>(dal), new HarvestTeamPk() {
					Code= obj.HarvestTeam
				}, "Equipe", "L'équipe n'existe pas");
			}
			if (!string.IsNullOrEmpty(obj.Product)) {
				await Validation.CheckAsync(result, new DataExistsCondition<pprorec>(dal), new ProductPk() {
					Code = obj.Product
				}, "Produit", "Le produit n'existe pas");
			}
			// Zero or a negative crate count fails, e.g. 0 gives "Le nombre de caisses doit être
			// spécifié".
			Check(result, Conditions.IsGreaterThan(0), obj.CratesCount, "NombreCaisses", "Le nombre de caisses doit être spécifié");
			if (!string.IsNullOrEmpty(obj.QualityNote)) {
				await Validation.CheckAsync(result, new DataExistsCondition<pntqual>(dal), new QualityNotationPk() {
					Code = obj.QualityNote
				}, "NoteQualite", "La note qualité n'existe pas");
			}
			// surcharge des particularités
			await CheckCustomData(result, obj, current);

			// droits de modifications
			await CheckDataModifications(result, obj, current);

			// vérification des verrous
			await CheckLocks(result, obj, current);
		}

		/// <summary>
		/// Vérification des droits de modification des différentes informations
		/// </summary>
		private async Task CheckDataModifications(ValidationResult result, PaletteInfo obj, PaletteInfo? current) {
            // A new palette has nothing to compare against, so no modification rights are checked
            // for it.
            if (current == null)
                return;
            // Counts every changed field; it is read only at the end to decide whether the
            // weighed-state rule applies.
            int modifCount = 0;
			DataRightsHandler handler = new DataRightsHandler(dal);
			// The profile is read once and reused for every field; the code assumes the user has
			// one.
			WorkflowStep profile = (await profileHelper.GetProfile())!.Value;

			// Null and empty strings count as equal here, so going from null to "" is not a change
			// and needs no right.
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.VinitecaSurfaceIdentifier, current.VinitecaSurfaceIdentifier))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Surface)) {
					result.AddFailure(new ValidationFailure("IdentSurfaceViniteca", obj.VinitecaSurfaceIdentifier, $"La surface ne peut pas être modifiée que par le profil courant"));
				}
			}
			// A change of surface or of harvester is counted once and checked against the surface
			// right; e.g. changing only the harvester still needs DataType.Surface.
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.SurfaceIdentifier, current.SurfaceIdentifier) && NullStringComparer.NullEqualsEmptyComparer.Equals(obj.Harvester, current.Harvester))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Surface)) {
					result.AddFailure(new ValidationFailure("IdentSurface", obj.SurfaceIdentifier, $"La surface ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.HarvestTeam, current.HarvestTeam))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Equipe)) {
					result.AddFailure(new ValidationFailure("Equipe", obj.HarvestTeam, $"L'équipe ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.Town, current.Town))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Commune)) {
					result.AddFailure(new ValidationFailure("Commune", obj.Town, $"La commune ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.GrapeVariety, current.GrapeVariety))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Cepage)) {
					result.AddFailure(new ValidationFailure("Cepage", obj.GrapeVariety, $"Le cépage ne peut pas être modifié par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.Product, current.Product))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Produit)) {
					result.AddFailure(new ValidationFailure("Produit", obj.Product, $"Le produit ne peut pas être modifié par le profil courant"));
				}
			}
			// Object.Equals compares the values, so unchanged counts, including both null, are not
			// counted.
			if (!Object.Equals(obj.CratesCount, current.CratesCount)) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.NombreCaisses)) {
					result.AddFailure(new ValidationFailure("NombreCaisses", obj.CratesCount, $"Le nombre de caisses ne peut pas être modifié par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.CustomData1, current.CustomData1))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Particularite1)) {
					result.AddFailure(new ValidationFailure("Particularite1", obj.CustomData1, $"La particularité 1 ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.CustomData2, current.CustomData2))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Particularite2)) {
					result.AddFailure(new ValidationFailure("Particularite2", obj.CustomData2, $"La particularité 2 ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.CustomData3, current.CustomData3))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Particularite3)) {
					result.AddFailure(new ValidationFailure("Particularite3", obj.CustomData3, $"La particularité 3 ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.CustomData4, current.CustomData4))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Particularite4)) {
					result.AddFailure(new ValidationFailure("Particularite4", obj.CustomData4, $"La particularité 4 ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.CustomData5, current.CustomData5))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.Particularite5)) {
					result.AddFailure(new ValidationFailure("Particularite5", obj.CustomData5, $"La particularité 5 ne peut pas être modifiée par le profil courant"));
				}
			}
			if (!(NullStringComparer.NullEqualsEmptyComparer.Equals(obj.QualityNote, current.QualityNote))) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.QualityNote)) {
					result.AddFailure(new ValidationFailure("NoteQualite", obj.QualityNote, $"La note qualité ne peut pas être modifiée par le profil courant"));
				}
			}
			// Same value comparison for the harvest date; any difference needs the date-of-harvest
			// right.
			if (!Object.Equals(obj.HarvestDate, current.HarvestDate)) {
				++modifCount;
				if (!await handler.IsModificationGranted(profile, DataType.DateCueillette)) {
					result.AddFailure(new ValidationFailure("DateCueillette", obj.HarvestDate, $"La date de cueillette ne peut pas être modifiée par le profil courant"));
				}
			}
			
			// contrôle de l'état seulement si modifié par vigne ou dépôt
			if (modifCount > 0 && (await profileHelper.IsProfile(WorkflowStep.Vignes) || await profileHelper.IsProfile(WorkflowStep.Depot))) {
				// est-ce que la palette est pesée ?
				if (obj.CurrentState.Equals("PES")) {
					// Applies only when at least one field changed and the user is Vignes or
					// Dépôt; e.g. Vignes changing the town of a palette in state PES fails here,
					// while Quai making the same change does not.
					result.AddFailure(new ValidationFailure("EtatCourant", obj.CurrentState, $"La palette est pesée. Il n'est plus possible de modifier ses caractéristiques"));
				}
			}
		}

		/// <summary>
		/// Vérification des données personnalisées
		/// </summary>
		private async Task CheckCustomData(ValidationResult result, PaletteInfo obj, PaletteInfo? current) {
			// Administration and Quai skip every custom-data rule, including the mandatory check
			// and the blanking of inactive slots.
			if (await profileHelper.IsProfile(WorkflowStep.Administration) || await profileHelper.IsProfile(WorkflowStep.Quai)) {
				return;
			}
			CalreRex.Info.Business.Parameters.ApportsCustomDataHandler dataHandler = new CalreRex.Info.Business.Parameters.ApportsCustomDataHandler(dal.Dal);
			// Slots are visited from 0 to Definition.MaxCount - 1, so Parameters is read at each
			// of those indexes.
			CustomDataInfo prms = await dataHandler.GetCustomDataDefinition(ApportsCustomDataKind.PalettesCueillette, true)!;

			for (int i = 0; i < prms.Definition.MaxCount; ++i) {
				// Slot index i maps to property CustomData{i+1}, e.g. i = 0 checks CustomData1.
				await CheckSingleCustomData(result, prms.Parameters[i], obj, current, i);
			}
		}

		private async Task CheckSingleCustomData(ValidationResult result, CustomDataParameter prm, PaletteInfo obj, PaletteInfo? current, int i) {
			ILanteNiaDal dal = this.dal.Dal;
			// Properties are read and written by name so one method serves every custom-data slot.
			IntrospectionHelper introspector = IntrospectionHelper.GetIntrospectionHelper(typeof(PaletteInfo));

			// propriété 
			string propName = $"CustomData{i + 1}";

			// le paramétrage est ouvert ?
			if (prm.ActiveCustomData) {

				// la nouvelle valeur pour la donnée
				string newValue = (string)introspector.Get(obj, propName)!;
				// l'ancienne valeur - null si nouvelle tâche
				string? oldValue = current == null ? null : (string)introspector.Get(current, propName)!;

				// obligatoire ?
				if (prm.Rules.Mandatory) {
					// The mandatory rule is checked whether or not the value changed.
					Check(result, Conditions.IsRequired(), newValue, propName, $"La donnée '{prm.Labels.Singular}' est obligatoire");
				}
				// modif
				if (!NullStringComparer.NullEqualsEmptyComparer.Equals(newValue, oldValue)) {
					// existe dans le groupe correspondant
					if (!string.IsNullOrEmpty(newValue)) {
						// The creator passes the slot number to the manager factory so the value
						// is looked up in that slot's own table.
						DataExistsCondition<ptabfic, uint, IManager<ptabfic, uint>>.DataManagerCreator f = () => {
							return ManagerFactory.GetManager<IPaletteCustomDataManager>(i + 1);
						};
						// The key is built for the same slot number, matching the manager chosen
						// by the creator above.
						await Validation.CheckAsync(result, new DataExistsCondition<ptabfic>(dal, f) , new PaletteCustomDataPk(i + 1) {
							Code = newValue
						}, propName, $"La valeur est invalide pour la donnée '{prm.Labels.Singular}'");
					}

					// Parameter1 limits which profile may change this value; unknown codes match
					// no case and add no failure. The restriction applies only when the value
					// changed.
					bool b = !string.IsNullOrEmpty(prm.Rules.Parameter1) && !(await profileHelper.IsProfile(WorkflowStep.Administration));
					if (b) {
						switch (prm.Rules.Parameter1) {
							case "VIG":
								if (!(await profileHelper.IsProfile(WorkflowStep.Vignes))) {
									result.AddFailure(new ValidationFailure(propName, newValue, $"La donnée '{prm.Labels.Singular}' n'est disponible que pour le profil Vignes"));
								}
								break;

							case "QUA":
								if (!(await profileHelper.IsProfile(WorkflowStep.Quai))) {
									result.AddFailure(new ValidationFailure(propName, newValue, $"La donnée '{prm.Labels.Singular}' n'est disponible que pour le profil Quai"));
								}
								break;

							case "DEP":
								if (!(await profileHelper.IsProfile(WorkflowStep.Depot))) {
									result.AddFailure(new ValidationFailure(propName, newValue, $"La donnée '{prm.Labels.Singular}' n'est disponible que pour le profil Dépôt"));
								}
								break;
						}
					}
				}				
			}
			// effacement de la valeur
			else {
				// An inactive slot is cleared on the validated object itself, so any value sent
				// for it is dropped before saving.
				introspector.Set(obj, propName, null);
			}

		}

		/// <summary>
		/// Vérification des verrous
		/// </summary>
		private async Task CheckLocks(ValidationResult result, PaletteInfo obj, PaletteInfo? current) {
			// combinaisons à vérifier: nouvelle date, nouvelle équipe ainsi que l'ancienne qui n'est plus de mise
			ISet<(DateOnly date, string? team)> combinations = new HashSet<(DateOnly date, string? team)>() {
				(MappingTools.ToDateOnly(obj.HarvestDate)!.Value, obj.HarvestTeam!)
			};
			// On update the old date and team are checked too, so a palette cannot be moved off a
			// locked day; the set keeps one entry when neither changed.
			if (current != null) {
				// The harvest date of both copies is assumed to be set.
				combinations.Add((MappingTools.ToDateOnly(current.HarvestDate)!.Value, current.HarvestTeam!));
			}

			// NOTE - on se base sur les palettes car la liaison est mise à jour avant !
			LockWorker worker = new LockWorker(dal);
			foreach(var combination in combinations) {
				// A null result means no lock record for that day and team, so nothing is added.
				HarvestFollowUpLockInfo? lockInfo = await worker.GetLockInformations(combination.date, combination.team);
				if (lockInfo != null) {
					// Compared with true because the flag can be null, which counts as unlocked.
					if (lockInfo.PalettesDataLocked == true) {
						// The failure names no property; the date is written as day/month/year.
						result.AddFailure(new ValidationFailure($"La journée du {lockInfo.Date.ToString("dd/MM/yyyy")} est verrouillée pour l'équipe {lockInfo.HarvestTeam}"));
					}
				}
			}
		}

		/// <summary>
		/// Obtention de l'ancienne valeur
		/// </summary>
		private PaletteInfo? GetCurrentPalette(string? idt) {
			// An empty identifier means a palette not yet stored.
			if (string.IsNullOrEmpty(idt)) {
				return null;
			}
			IPaletteManager manager = ManagerFactory.GetManager<IPaletteManager>()!;
			ILanteNiaDal dal = this.dal.Dal;

			// The stored entity is mapped to PaletteInfo so it can be compared field by field with
			// the incoming object.
			return MapperFacade.Map<pmcupal, PaletteInfo>(manager.GetByCode(dal, new PalettePk() {
				Identifier = idt
			})!)!;
		}

	}
}
