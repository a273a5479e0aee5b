/*
 * Records palette weighings and attaches weighing data to lists of palettes. CreateWeighing checks
 * the user's profile and loads the palette through Lock(). For a palette in the "REC" state, it
 * first records an unload action. It then validates the weighing and writes a "PES" action
 * followed by a weighing row that points at that action. Finally it updates the palette and, when
 * a mediator was supplied, publishes a PaletteWeighingNotification. Validate reuses the same path
 * in ValidateOnly mode. The two Populate methods fill FullPaletteInfo objects in place, querying
 * in chunks of 100 identifiers.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteWeighingWorker
    {
	/// <summary>
	/// Data access shared by every call; its Dal is passed to each manager and to the validators
	/// and helpers created here.
	/// </summary>
	private readonly IDalApports dal;
	/// <summary>
	/// Optional; when null, no notification is published, and PaletteActionCreator receives the
	/// same null.
	/// </summary>
	private readonly Id.Common.Mediator.IMediator mediator;

	public PaletteWeighingWorker(IDalApports dal, Id.Common.Mediator.IMediator mediator = null)
	{
	    this.dal = dal;
	    this.mediator = mediator;
	}

	/// <summary>
	/// validMode selects the path: Bypass skips ValidateWeighing, ValidateOnly returns null right
	/// after validation, and Standard validates and then writes everything. The year must equal the
	/// palette's ANNEEV_XX.
	/// </summary>
	public async Task<PaletteWeighingInfo> CreateWeighing(string year, string idt, PaletteWeighingHeaderInfo header, ValidationMode validMode = ValidationMode.Standard)
	{
	    // Runs before any read, so a user without the required profile gets a SecurityException
	    // and nothing is loaded.
	    await CheckAuthorization();

	    var palManager = BriroDor.Base.ManagerFactory.GetManager<IPaletteManager>();
	    var pal = await palManager.GetByCode(dal.Dal, new PalettePk{Identifier = idt}).Lock().GetObjectAsync();
	    // A missing palette and a palette from another year produce the same "does not exist"
	    // error.
	    if (pal == null || !pal.ANNEEV_XX.Equals(year))
	    {
		throw new Id.Common.Validation.DataValidationException("La palette n'existe pas");
	    }

	    if (pal.ETACRT_MP.Equals("SUP"))
	    {
		throw new Id.Common.Validation.DataValidationException("La palette est supprimée");
	    }

	    // An unload action timestamped one second earlier is created before the weighing's own
	    // action, which is dated now.
	    await CheckUnload(pal, header);

	    var weighing = MapperFacade.Map<PaletteWeighingHeaderInfo, PaletteWeighingInfo>(header);
	    // The header carries no active flag, so the new weighing is marked active here.
	    weighing.IsActive = true;

	    if (validMode != ValidationMode.Bypass)
	    {
		await ValidateWeighing(pal, weighing);
	    }

	    if (validMode == ValidationMode.ValidateOnly)
	    {
		return null;
	    }

	    // The action copies the palette's centres, parcel and classification fields, and takes its
	    // crate count from the weighing rather than from the palette.
	    var action = new pmcuact
	    {
		IDTACT_MA = IdGen.GetId(),
		IDTPAL_MP = pal.IDTPAL_MP,
		CODUTI_UT = LoginValidation.GetCurrentUserCode(),
		DATHEU_MA = DateTime.Now,
		HORODA_MA = DateTime.Now,
		CENARR_MA = pal.CENARR_MP,
		CENDEP_MA = pal.CENDEP_MP,
		NBRCAI_MA = weighing.CratesCount,
		TYPACT_MA = "PES",
		NPARCL_MA = pal.NPARCL_MP,
		CODCEP_CE = pal.CODCEP_CE,
		CODCOM_CO = pal.CODCOM_CO,
		CODDEN_DM = pal.CODDEN_DM,
		CODEQU_EQ = pal.CODEQU_EQ,
		PART01_MA = pal.PART01_MP,
		PART02_MA = pal.PART02_MP,
		PART03_MA = pal.PART03_MP,
		PART04_MA = pal.PART04_MP,
		PART05_MA = pal.PART05_MP,
		CODNOT_NQ = pal.CODNOT_NQ,
	    };

	    // The action is stored first because the weighing row below keeps its IDTACT_MA.
	    await BriroDor.Base.ManagerFactory.GetManager<IPaletteActionManager>().CreateAsync(dal.Dal, action);

	    var weighManager = BriroDor.Base.ManagerFactory.GetManager<IPaletteWeighingManager>();

	    var data = MapperFacade.Map<PaletteWeighingInfo, pmcupes>(weighing);
	    data.IDTACT_MA = action.IDTACT_MA;
	    data.IDTPES_PP = IdGen.GetId();

	    // The manager receives the palette as well as the new row, with the action link and the
	    // new id already set.
	    await weighManager.CreateWeighingAndDisablePrevious(dal.Dal, pal, data);

	    // The palette takes the weighed crate count, moves to the "PES" state, and has VEHCRT_MP
	    // emptied before it is saved.
	    pal.NBRCAI_MP = weighing.CratesCount;
	    pal.ETACRT_MP = "PES";
	    pal.VEHCRT_MP = string.Empty;

	    await palManager.UpdateAsync(dal.Dal, pal);

	    // The result is mapped from the stored row rather than from weighing, so the ids assigned
	    // to data above are carried into it.
	    var inf = MapperFacade.Map<pmcupes, PaletteWeighingInfo>(data);
	    var p = MapperFacade.Map<pmcupal, PaletteInfo>(pal);


	    if (mediator != null)
	    {
		await mediator.Publish(new PaletteWeighingNotification(p, inf));
	    }

	    return inf;
	}

	/// <summary>
	/// A user with no profile at all passes. A user with a profile must hold at least one of the
	/// four listed workflow steps.
	/// </summary>
	private async Task CheckAuthorization()
	{
	    var context = UserHelper.CreateUserContext();
	    var helper = new ProfileHelper(dal.Dal, context);
	    if (await helper.HasProfile())
	    {
		if (!await helper.IsOneOfAuthorized(WorkflowStep.Quai, WorkflowStep.Administration, WorkflowStep.Supervision, WorkflowStep.Batches))
		{
		    throw new SecurityException($"L'utilisateur {context.User} doit avoir le profil 'Quai', 'Administration', 'Supervision' ou 'Lots'");
		}
	    }
	}

	/// <summary>
	/// Only a palette whose ETACRT_MP is "REC" gets an action. Every other state returns without
	/// writing anything.
	/// </summary>
	private async Task CheckUnload(pmcupal pal, PaletteWeighingHeaderInfo header)
	{
	    if (pal.ETACRT_MP.Equals("REC"))
	    {
		// On va simuler un déchargement
		var po = DateTime.Now.AddSeconds(-1);

		var action = new PaletteActionInfo
		{
		    PaletteIdentifier = pal.IDTPAL_MP,
		    User = LoginValidation.GetCurrentUserCode(),
		    ActionDateTime = po,
		    Timestamp = po,
		    DepartureCenter = pal.CENDEP_MP,
		    ArrivalCenter = pal.CENARR_MP,
		    CratesCount = header.CratesCount,
		    ActionType = "DEC"
		};

		// The creator shares this worker's dal and mediator, so its writes use the same Dal and
		// its notifications go through the same mediator.
		var creator = new PaletteActionCreator(dal, mediator);
		await creator.DoCreateAction(pal, action, po, true);
	    }
	}

	/// <summary>
	/// This method performs no authorization check and no Lock(). It applies the same existence and
	/// year rule as CreateWeighing.
	/// </summary>
	public async Task<PaletteWeighingInfo> GetWeighingForPalette(string annee, string idt)
	{
	    var palManager = BriroDor.Base.ManagerFactory.GetManager<IPaletteManager>();
	    var pal = await palManager.GetByCode(dal.Dal, new PalettePk {Identifier = idt}).GetObjectAsync();
	    if (pal == null || !pal.ANNEEV_XX.Equals(annee))
	    {
		throw new Id.Common.Validation.DataValidationException("La palette n'existe pas");
	    }

	    var weighManager = BriroDor.Base.ManagerFactory.GetManager<IPaletteWeighingManager>();
	    
	    var w = await weighManager.GetForPalette(dal.Dal, pal.IDTPAL_MP);

	    return MapperFacade.Map<pmcupes, PaletteWeighingInfo>(w);
	}

	/// <summary>
	/// Every rule failure is gathered into one ValidationResult, and a single
	/// DataValidationException carrying that result is thrown.
	/// </summary>
	private async Task ValidateWeighing(pmcupal pal, PaletteWeighingInfo pesee)
	{
	    var v = new PaletteWeighingValidator(dal, pal);
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(pesee, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}

	/// <summary>
	/// Palettes are handled 100 at a time; for example, 250 palettes give chunks starting at 0, 100
	/// and 200, with 100, 100 and 50 entries. Each chunk receives its current weighing and its
	/// usage totals for the given year.
	/// </summary>
	public async Task PopulateWithWeighings(string year, IList<FullPaletteInfo> palettes)
	{
	    // On découpe par paquet de 100
	    const int chunkSize = 100;

	    var manager = BriroDor.Base.ManagerFactory.GetManager<IPaletteWeighingManager>();

	    // The mapper is built once and reused across every chunk.
	    var mapper = new MapperFactory().GetMapper<pmcupes, PaletteWeighingInfo>(true);

	    var weighingManager = BriroDor.Base.ManagerFactory.GetManager<IWeighingPaletteManager>();

	    for (int i = 0; i < palettes.Count; i += chunkSize)
	    {
		// ToDictionary throws if two palettes in the same chunk share an Identifier. Each result
		// key must also belong to the chunk, or the indexers below throw.
		var sub = palettes.Skip(i).Take(chunkSize).ToDictionary(x => x.Identifier, x => x);

		var data = await manager.GetForPalettes(dal.Dal, sub.Keys.ToList());

		foreach (var x in data)
		{
		    sub[x.Key].Weighing = new PaletteWeighingInformations
		    {
			Weighing = mapper.Transform(x.Value)
		    };
		}

		var opt = new Id.Common.Query.FindOptions();
		// The break query is limited to this year and to the identifiers in this chunk.
		opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(PbprappFields.ANNEEV_XX, year));
		opt.AddCriterion(Id.Common.Query.Criteria.Criteria.In(PbprappFields.IDTPAL_MP, sub.Keys));

		var br = await weighingManager.GetWeighingBreaks(dal.Dal, opt, new List<WeighingPaletteBreakCriterion>
		{
		    WeighingPaletteBreakCriterion.PaletteIdentifier
		});

		foreach (var bundle in br)
		{
		    // PaletteIdentifier is the only break criterion requested, so Breaks[0] holds the
		    // palette identifier.
		    var pal = sub[bundle.Breaks[0]];
		    // A palette that has usage totals but no current weighing still gets a holder, leaving
		    // Weighing inside it unset.
		    pal.Weighing ??= new PaletteWeighingInformations();
		    pal.Weighing.Usage = new PaletteUsageInformations()
		    {
			GrossWeight = bundle.GrossWeight,
			NetWeight = bundle.NetWeight,
			CratesCount = bundle.Crates,
			PalettesCount = bundle.Palettes
		    };
		}
	    }
	}

	/// <summary>
	/// No year filter is applied here. Every stored weighing of each palette is appended to
	/// AllWeighings, which is created on first use, and entries already present are kept.
	/// </summary>
	public async Task PopulateWithWeighingHistory(IList<FullPaletteInfo> palettes)
	{
	    // On découpe par paquet de 100
	    const int chunkSize = 100;

	    var manager = BriroDor.Base.ManagerFactory.GetManager<IPaletteWeighingManager>();

	    var mapper = new MapperFactory().GetMapper<pmcupes, PaletteWeighingInfo>(true);

	    var weighingManager = BriroDor.Base.ManagerFactory.GetManager<IWeighingPaletteManager>();

	    for (int i = 0; i < palettes.Count; i += chunkSize)
	    {
		var sub = palettes.Skip(i).Take(chunkSize).ToDictionary(x => x.Identifier, x => x);

		var data = await manager.GetAllForPalettes(dal.Dal, sub.Keys.ToList());

		foreach (var key in data.Select(x => x.Key))
		{
		    foreach (var y in data[key])
		    {
			// This is a linear search through the chunk. It throws if a returned key is not among
			// the chunk's identifiers.
			var kv = sub.First(x => x.Key == key);
			var pal = kv.Value;
			pal.AllWeighings ??= [];
			pal.AllWeighings.Add(mapper.Transform(y));
		    }
		}
	    }
	}

	/// <summary>
	/// Runs the authorization, palette lookup, unload check and validation of CreateWeighing;
	/// failures surface as exceptions and nothing is returned.
	/// </summary>
	public async Task Validate(string year, string identifier, PaletteWeighingHeaderInfo weighing)
	{
	    await CreateWeighing(year, identifier, weighing, ValidationMode.ValidateOnly);
	}
    }
}
