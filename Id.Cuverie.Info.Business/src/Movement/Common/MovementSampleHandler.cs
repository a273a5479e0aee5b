/*
 * Rebuilds the computed analysis samples of one stock movement. It deletes the samples GetSamples
 * returns for the movement number, then walks the movement's operations and lines and gathers
 * tank-to-tank transfers, stage changes and external inputs into one shared ComputationContext.
 * For tank-to-tank lines whose destination product is traced, it loads each tank's latest analysis
 * values, blends them into the destination by volume in line order, and saves one sample per
 * destination tank, product and operation number. Stage samples are written per operation as soon
 * as its lines are collected, while must samples and the last-analysis summaries of tanks and
 * products are refreshed at the end. Numbers of the deleted samples are reused before new ones are
 * requested, so the steps depend on the order UpdateMovementSamples runs them in.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.Analysis.Common;
using Id.Cuverie.Info.Business.Movement.Common.Internal;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Text;
using BriroDor.Base;
using System.Globalization;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class MovementSampleHandler
{
    /// <summary>
    /// Marker value: a qualitative value equal to it never overwrites an existing destination value
    /// during averaging, and values equal to it are left out when samples are saved.
    /// </summary>
    private static readonly string DifferenceValue = "[#@#]";

    /// <summary>
    /// Which end of a movement line a tank was first met at when it was recorded for sampling.
    /// </summary>
    private enum EndingKind
    {
        Origin = 0,
        Destination = 1
    }

    /// <summary>
    /// Settings of one operation for the current movement; when the movement is not valid only
    /// Operation is filled and every flag stays false.
    /// </summary>
    private class OperationParameters
    {
        public OperationInfo Operation { get; set; }

        /// <summary>
        /// Sample group passed to must computation for external inputs; empty means no external
        /// input is recognised.
        /// </summary>
        public string SampleGroup { get; set; }

        public bool ComputeAverageAnalysis { get; set; }

        public bool ComputeTransferAverageAnalysis { get; set; }

        /// <summary>
        /// Set only when a sample group was found and the movement kind is one of the listed kinds;
        /// it drives the must-input collection.
        /// </summary>
        public bool ExternalInput { get; set; }

        /// <summary>
        /// ChangeStage and InheritStage are never both true, since inheritance is only queried when
        /// no stage change applies.
        /// </summary>
        public bool ChangeStage { get; set; }

        public bool InheritStage { get; set; }

        public string NextStage { get; set; }
    }

    /// <summary>
    /// Tank recorded at the first line that names it, held by tank code in
    /// ComputationContext.TanksSamples.
    /// </summary>
    private class TankSample
    {
        public string Tank { get; init; }

        public string SampeGroup { get; init; }

        public EndingKind Ending { get; init; }

        public string MovementNumber { get; init; }
    }

    /// <summary>
    /// Value-equal triple of origin, destination and operation, so the HashSet in
    /// TransferInformations holds each distinct transfer once.
    /// </summary>
    private class TankToTankTransfers
    {
        public string OriginTank { get; init; }

        public string DestinationTank { get; init; }

        public string Operation { get; init; }

        public override bool Equals(object obj)
        {
            if (obj is not TankToTankTransfers transfer)
                return false;

            if (!string.Equals(OriginTank, transfer.OriginTank))
                return false;

            if (!string.Equals(DestinationTank, transfer.DestinationTank))
                return false;

            if (!string.Equals(Operation, transfer.Operation))
                return false;

            return true;
        }

        /// <summary>
        /// Hashes the same three strings that Equals compares, keeping hash and equality consistent
        /// for set lookups.
        /// </summary>
        public override int GetHashCode()
        {
            return (OriginTank, DestinationTank, Operation).GetHashCode();
        }
    }

    /// <summary>
    /// Has no equality override, so its set compares by reference; one entry per tank is kept by
    /// the Any check made before each insert.
    /// </summary>
    private class TransferedTank
    {
        public string Tank { get; init; }

        public string Product { get; init; }
    }

    private class TransferInformations
    {
        public ISet<TankToTankTransfers> Transfers { get; } = new HashSet<TankToTankTransfers>();

        public ISet<TransferedTank> TransferedTanks { get; } = new HashSet<TransferedTank>();
    }

    /// <summary>
    /// Tank whose stage is written by an operation; Treated records that SetTankStage already ran
    /// for it, so later operations skip it.
    /// </summary>
    private class StageTank
    {
        public string Tank { get; init; }

        public string Product { get; init; }

        public string Operation { get; init; }

        /// <summary>
        /// Final volume of the latest line seen for this tank, product and operation code.
        /// </summary>
        public decimal Volume { get; set; }

        public bool Treated { get; set; }
    }

    /// <summary>
    /// Tank on one side of a stage-inheriting operation, with the product and volume to use when
    /// its stage is written.
    /// </summary>
    private class StageInheritance
    {
        public string Tank { get; init; }

        public string Product { get; set; }

        public decimal Volume { get; set; }
    }

    private class StageInformations
    {
        public IList<StageTank> TanksToChange { get; } = [];

        public IList<StageInheritance> InheritOrigin { get; } = [];

        public IList<StageInheritance> InheritDestination { get; } = [];
    }

    /// <summary>
    /// Tank that received an external input; value equality on tank, product and sample group lets
    /// the set drop repeats across lines.
    /// </summary>
    private class MustTank
    {
        public string Tank { get; init; }

        public string Product { get; init; }

        public string SampleGroup { get; init; }

        public override bool Equals(object obj)
        {
            if (obj is not MustTank must)
                return false;

            if (!string.Equals(Tank, must.Tank))
                return false;

            if (!string.Equals(Product, must.Product))
                return false;

            if (!string.Equals(SampleGroup, must.SampleGroup))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return (Tank, Product, SampleGroup).GetHashCode();
        }
    }

    private class MustInformations
    {
        public ISet<MustTank> Tanks { get; } = new HashSet<MustTank>();
    }

    /// <summary>
    /// One analysis value for a tank and product, changed in place as transfers are blended into
    /// the destination.
    /// </summary>
    private class SampleValue
    {
        public string Tank { get; init; }

        public string Product { get; init; }

        public string Sample { get; init; }

        /// <summary>
        /// Null for values created during averaging rather than loaded from stored samples.
        /// </summary>
        public DateTime? Date { get; init; }

        public string Value { get; set; }

        /// <summary>
        /// Parsed from Value on every read, so a Value written by averaging is seen at once.
        /// </summary>
        public decimal NumericValue
        {
            get
            {
                return SampleTools.GetNumericValue(Value);
            }
        }

        /// <summary>
        /// Type 1 is blended numerically by volume; any other type is copied as text.
        /// </summary>
        public short Type { get; init; }
    }

    /// <summary>
    /// One sample to write per destination tank, product and operation number.
    /// </summary>
    private class SampleHeader
    {
        public string Tank { get; init; }

        public string Product { get; init; }

        public string OperationNumber { get; init; }

        public string SampleGroup { get; init; }

        /// <summary>
        /// Final volume of the last line for this key, written into the saved sample header.
        /// </summary>
        public decimal Volume { get; set; }
    }

    /// <summary>
    /// State shared by every step of one UpdateMovementSamples run.
    /// </summary>
    private class ComputationContext
    {
        public bool UseSamplesWithStage { get; set; }

        public bool UseSampleFromExternalLabs { get; set; }

        public MovementInfo Movement { get; set; }

        /// <summary>
        /// Products whose last analysis is refreshed at the end; filled from deleted samples, must
        /// inputs and saved samples.
        /// </summary>
        public ISet<string> Products { get; } = new HashSet<string>();

        /// <summary>
        /// Tanks whose last analysis is refreshed at the end, gathered from the same three places
        /// as Products.
        /// </summary>
        public ISet<string> Tanks { get; } = new HashSet<string>();

        /// <summary>
        /// Numbers of the samples deleted at the start, used as a pool so new samples take those
        /// numbers before the counter is asked for fresh ones.
        /// </summary>
        public ISet<string> SampleNumbers { get; } = new HashSet<string>();

        /// <summary>
        /// Keyed by tank code; the first line naming a tank decides its entry.
        /// </summary>
        public IDictionary<string, TankSample> TanksSamples { get; } = new Dictionary<string, TankSample>();

        public TransferInformations Transfers { get; } = new TransferInformations();

        public StageInformations StageInformations { get; } = new StageInformations();

        public MustInformations MustInformations { get; } = new MustInformations();

        /// <summary>
        /// Latest non-empty value per tank, product and analysis code, first loaded from stored
        /// samples and then changed by averaging in line order.
        /// </summary>
        public IList<SampleValue> LastSampleValues { get; } = new List<SampleValue>();

        public IList<SampleHeader> SampleHeaders { get; } = new List<SampleHeader>();
    }

    private IDalCuverie dal;

    /// <summary>
    /// Created anew at the start of each UpdateMovementSamples call; every private method reads
    /// through it, so none may run before that call sets it.
    /// </summary>
    private MovementSampleHelper computationHelper;

    public MovementSampleHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// If the movement cannot be read, the old samples stay deleted and nothing else is done.
    /// </summary>
    public async Task UpdateMovementSamples(string mvtNumber)
    {
        computationHelper = new MovementSampleHelper(dal);
        var context = new ComputationContext();

        // Numbers, tanks and products of the old samples are kept before deletion: the numbers are
        // reused, and the tanks and products still get their summaries refreshed even when no new
        // sample replaces them.
        var samples = await computationHelper.GetSamples(mvtNumber);
        if (samples != null)
        {
            foreach (var sample in samples)
            {
                context.SampleNumbers.Add(sample.NUMECH_AE);
                context.Products.Add(sample.CODPRO_PR);
                context.Tanks.Add(sample.CODCUV_CU);
            }

            await computationHelper.DeleteSamples(context.SampleNumbers);
        }

        context.Movement = await computationHelper.ReadMovement(mvtNumber);
        if (context.Movement == null)
            return;

        await ReadGeneralParameters(context);

        OperationParameters operation = null;
        foreach (var op in context.Movement.Operations)
        {
            if (op.Lines == null)
                continue;

            // Parameters are reused only while consecutive operations share a code; codes A, A, B,
            // A cause three reads.
            if ((operation == null) || !operation.Operation.Code.Equals(op.Operation))
                operation = await GetOperationParameters(context.Movement, op.Operation);

            // Each line feeds all four collectors before the next line is read, so per-tank
            // entries follow the lines in movement order.
            foreach (var line in op.Lines)
            {
                AddTanksToSamples(context, line, operation);

                await CollectTankToTankTransfer(context, line, operation);

                CollectStageInformations(context, line, operation);

                await CollectInputs(context, line, operation);
            }

            // Stage work runs once per operation after all its lines, so each tank's stage sample
            // carries the final volume of its last line in that operation.
            await HandleStageChanges(context, operation);

            await HandleStageInheritances(context, operation);
        }

        // Runs after the loop because it needs every transferred tank and the sample numbers left
        // after stage samples took some from the pool.
        await CollectTankSamples(context);

        // Averaging needs the loaded last values, and saving needs the headers built while
        // averaging.
        await ComputeAverageSamples(context);

        await SaveSamples(context);

        // The four characters after the first one of the movement number serve as the year for
        // sample numbering; a number shorter than five characters makes Substring throw.
        var year = context.Movement.MovementNumber.Substring(1, 4);
        var mustAnalysisHandler = new MustAnalysisHandler(dal);
        // Must samples are computed after the averaged samples are saved, once per distinct tank,
        // product and sample group.
        foreach (var tank in context.MustInformations.Tanks)
            await mustAnalysisHandler.ComputeMustSamples(tank.Tank, tank.Product, tank.SampleGroup, year,
                                                        context.Movement.MovementInstant);

        // Runs last so the summaries include every sample written above.
        await UpdateLastAnalysis(context);
    }

    private async Task ReadGeneralParameters(ComputationContext context)
    {
        var helper = new ParametersHelper(dal.Dal);
        // Stage-tagged samples are left out of the last-value load unless this parameter is set;
        // it defaults to false.
        context.UseSamplesWithStage = await helper.GetBoolParameter("ANA_CALSTA", "01", false);
        // When false, only samples without a lab code are loaded as last values.
        context.UseSampleFromExternalLabs = await ParametersHandler.GetInstance(dal.Tenant).UseSampleFromExternalLabs();
    }

    private async Task<OperationParameters> GetOperationParameters(MovementInfo movement,
                                                                    string operationCode)
    {
        var operation = await computationHelper.ReadOperation(operationCode);
        var result = new OperationParameters { Operation = operation };
        // An invalid movement yields parameters with no sample group, no averaging, no external
        // input and no stage work.
        if (movement.Valid)
        {
            var helper = new OperationHelper(dal);
            // Tank transfers read their sample group under a different parameter key than other
            // operation types.
            if (operation.Type == OperationType.TankTransfer)
                result.SampleGroup = await helper.GetStringParameter(operation.Code, "XXX", "CODANA_AG");
            else
                result.SampleGroup = await helper.GetStringParameter(operation.Code, "OXX", "CODANA_AG");

            // ComputeAverageAnalysis applies to non-transfer operations and
            // ComputeTransferAverageAnalysis to tank transfers, as CollectTankToTankTransfer
            // checks.
            result.ComputeAverageAnalysis = operation.Samples.ComputeDestination;

            result.ComputeTransferAverageAnalysis = operation.Samples.ComputeOriginDestination;

            if (!string.IsNullOrEmpty(result.SampleGroup))
            {
                // Only the listed movement kinds count as external input, and only when a sample
                // group was found above.
                if (movement.MovementKind.IsOneOf("C", "P", "B", "R", "V", "T"))
                    result.ExternalInput = true;
            }

            var stageHelper = new WineTankStageHelper(dal);
            // When stages are not in use, ChangeStage and InheritStage stay false and NextStage
            // stays null.
            if (await stageHelper.IsUsed())
            {
                result.ChangeStage = await stageHelper.MustChange(operation);
                if (!result.ChangeStage)
                    result.InheritStage = await stageHelper.Inherit(operation);

                // NextStage is the stage written for changed tanks when no inherited stage is
                // supplied.
                result.NextStage = await helper.GetStringParameter(operation.Code, "DXX", "CODSTA_ST");
            }
        }

        return result;
    }

    /// <summary>
    /// Records each tank end of a line for operations that take sample input; a tank already
    /// present keeps the end and group of its first line.
    /// </summary>
    private void AddTanksToSamples(ComputationContext context, MovementLineInfo line, OperationParameters operation)
    {
        if (operation.Operation.Samples.SampleInput)
        {
            if ((line.Source.Type.Equals("K")) && !context.TanksSamples.ContainsKey(line.Source.Code))
            {
                context.TanksSamples.Add(line.Source.Code, new TankSample
                {
                    Tank = line.Source.Code,
                    SampeGroup = operation.Operation.Samples.SampleGroup,
                    Ending = EndingKind.Origin,
                    MovementNumber = context.Movement.MovementNumber
                });
            }

            if ((line.Destination.Type.Equals("K")) && !context.TanksSamples.ContainsKey(line.Destination.Code))
            {
                context.TanksSamples.Add(line.Destination.Code, new TankSample
                {
                    Tank = line.Destination.Code,
                    SampeGroup = operation.Operation.Samples.SampleGroup,
                    Ending = EndingKind.Destination,
                    MovementNumber = context.Movement.MovementNumber
                });
            }
        }
    }

    private async Task CollectTankToTankTransfer(ComputationContext context, MovementLineInfo line,
                                                OperationParameters operation)
    {
        // Only lines whose two ends are both of type "K" count as transfers from tank to tank.
        if (!line.Source.Type.Equals("K") || !line.Destination.Type.Equals("K"))
            return;

        // A destination product with neither trace flag is not averaged.
        if (!await ComputeProduct(line.Destination.Product))
            return;

        // A tank transfer qualifies with ComputeTransferAverageAnalysis set even if
        // ComputeAverageAnalysis is false, while any other operation type needs
        // ComputeAverageAnalysis.
        if (((operation.ComputeTransferAverageAnalysis) && (operation.Operation.Type == OperationType.TankTransfer))
            || ((operation.ComputeAverageAnalysis) && (operation.Operation.Type != OperationType.TankTransfer)))
        {
            context.Transfers.Transfers.Add(new TankToTankTransfers
            {
                OriginTank = line.Source.Code,
                DestinationTank = line.Destination.Code,
                Operation = line.Operation
            });

            // The first product seen for a tank is kept; later lines naming the tank with another
            // product add nothing, so CollectTankSamples loads values for that first product only.
            if (!context.Transfers.TransferedTanks.Any(x => x.Tank.Equals(line.Source.Code)))
            {
                context.Transfers.TransferedTanks.Add(new TransferedTank
                {
                    Product = line.Source.Product,
                    Tank = line.Source.Code
                });
            }

            if (!context.Transfers.TransferedTanks.Any(x => x.Tank.Equals(line.Destination.Code)))
            {
                context.Transfers.TransferedTanks.Add(new TransferedTank
                {
                    Product = line.Destination.Product,
                    Tank = line.Destination.Code
                });
            }
        }
    }

    /// <summary>
    /// True when the product's composition has Trace or OenologicalTrace set.
    /// </summary>
    private async Task<bool> ComputeProduct(string productCode)
    {
        var product = await computationHelper.ReadProduct(productCode);
        if (product.Composition.Trace || product.Composition.OenologicalTrace)
            return true;

        return false;
    }

    /// <summary>
    /// Queues stage changes and inheritances for the current operation; they are written by
    /// HandleStageChanges and HandleStageInheritances after its last line.
    /// </summary>
    private void CollectStageInformations(ComputationContext context, MovementLineInfo line,
                                        OperationParameters operation)
    {
        if (operation.ChangeStage)
        {
            string tank;
            string product;
            decimal volume;
            // An operation done on a tank stages its source end; any other type stages the
            // destination end.
            if (operation.Operation.Type == OperationType.OnTank)
            {
                tank = line.Source.Code;
                product = line.Source.Product;
                volume = line.Source.FinalVolume;
            }
            else
            {
                tank = line.Destination.Code;
                product = line.Destination.Product;
                volume = line.Destination.FinalVolume;
            }

            var found = context.StageInformations.TanksToChange.FirstOrDefault(x => x.Tank.Equals(tank) 
                                                                                    && x.Product.Equals(product) 
                                                                                    && x.Operation.Equals(operation.Operation.Code));
            // A repeated tank and product keeps a single entry, and its volume is updated to the
            // latest line's final volume; a later operation stages it again.
            if (found != null)
            {
                found.Volume = volume;
                found.Treated = false;
            }
            else
            {
                context.StageInformations.TanksToChange.Add(new StageTank
                    {
                        Tank = tank,
                        Product = product,
                        Operation = operation.Operation.Code,
                        Volume = volume
                    });
            }
        }

        // Inheritance needs both ends to be tanks.
        if ((operation.InheritStage) && (line.Source.Type.Equals("K")) && (line.Destination.Type.Equals("K")))
        {
            // An origin tank keeps the product and volume of its first line.
            if (!context.StageInformations.InheritOrigin.Any(x => x.Tank.Equals(line.Source.Code)))
            {
                context.StageInformations.InheritOrigin.Add(new StageInheritance
                {
                    Tank = line.Source.Code,
                    Product = line.Source.Product,
                    Volume = line.Source.FinalVolume
                });
            }

            // A destination tank keeps only its latest line's product and final volume, so it is
            // written once per operation with its final state.
            var found = context.StageInformations.InheritDestination.FirstOrDefault(x => x.Tank.Equals(line.Destination.Code));
            if (found != null)
            {
                found.Product = line.Destination.Product;
                found.Volume = line.Destination.FinalVolume;
            }
            else
            {
                context.StageInformations.InheritDestination.Add(new StageInheritance
                {
                    Tank = line.Destination.Code,
                    Product = line.Destination.Product,
                    Volume = line.Destination.FinalVolume
                });
            }
        }
    }

    /// <summary>
    /// Queues destination tanks of external inputs for must computation when averaging is on.
    /// </summary>
    private async Task CollectInputs(ComputationContext context, MovementLineInfo line, OperationParameters operation)
    {
        if (operation.ComputeAverageAnalysis)
        {
            if (operation.ExternalInput)
            {
                if (!line.Destination.Type.Equals("K"))
                    return;

                if (!await ComputeProduct(line.Destination.Product))
                    return;

                // The set drops repeated tank, product and group triples; the tank and product are
                // also queued for the final refresh.
                context.MustInformations.Tanks.Add(new MustTank
                {
                    Tank = line.Destination.Code,
                    Product = line.Destination.Product,
                    SampleGroup = operation.SampleGroup
                });

                context.Tanks.Add(line.Destination.Code);
                context.Products.Add(line.Destination.Product);
            }
        }
    }

    /// <summary>
    /// Writes a stage sample for every queued tank not yet written, using the operation's
    /// NextStage.
    /// </summary>
    private async Task HandleStageChanges(ComputationContext context, OperationParameters operation)
    {
        if (!operation.ChangeStage)
            return;

        foreach (var tankToChange in context.StageInformations.TanksToChange)
        {
            // Entries written by an earlier operation stay treated unless a later line found them
            // again and reset the flag.
            if (!tankToChange.Treated)
            {
                await SetTankStage(context, operation, tankToChange.Tank, tankToChange.Product, tankToChange.Volume);
                tankToChange.Treated = true;
            }
        }
    }

    /// <summary>
    /// Gives each destination tank the stage of its origins, but only when the origins agree on a
    /// single stage.
    /// </summary>
    private async Task HandleStageInheritances(ComputationContext context, OperationParameters operation)
    {
        if (!operation.InheritStage)
            return;

        var helper = new WineTankStageHelper(dal);
        ISet<string> stages = new HashSet<string>();
        // Origin tanks without a stage are ignored, so origins A at stage X and B without a stage
        // still give X.
        foreach (var inheritance in context.StageInformations.InheritOrigin)
        {
            var stage = await helper.GetStage(inheritance.Tank, null);
            if (stage != null)
                stages.Add(stage.Stage);
        }

        // With origins at X and Y, or with no origin staged, no destination stage is written.
        if (stages.Count == 1)
        {
            var newStage = stages.First();
            foreach (var inheritance in context.StageInformations.InheritDestination)
                await SetTankStage(context, operation, inheritance.Tank, inheritance.Product, inheritance.Volume, newStage);
        }

        // Cleared so the next inheriting operation starts with empty lists; they are only filled
        // while InheritStage is true.
        context.StageInformations.InheritOrigin.Clear();
        context.StageInformations.InheritDestination.Clear();
    }

    /// <summary>
    /// Replaces the stage sample of one tank for this movement; stage, when given, takes the place
    /// of the operation's NextStage.
    /// </summary>
    private async Task SetTankStage(ComputationContext context, OperationParameters operation, string tank, string product,
                                    decimal volume, string stage = null)
    {
        // delete samples exists
        var fo = new FindOptions();
        // Only this tank's "E" samples with calculation flag "O" tied to this movement and
        // carrying a non-empty stage are removed; samples with an empty stage are kept. The
        // removed numbers do not go back into the pool.
        fo.AddCriterion(Criteria.Equals(AnaecheFields.CODCUV_CU, tank));
        fo.AddCriterion(Criteria.Equals(AnaecheFields.ECHCAL_AE, "O"));
        fo.AddCriterion(Criteria.Equals(AnaecheFields.NUMLOT_AL, context.Movement.MovementNumber));
        fo.AddCriterion(Criteria.Equals(AnaecheFields.TYPECH_AE, "E"));
        fo.AddCriterion(Criteria.Different(AnaecheFields.CODSTA_ST, ""));

        var manager = ManagerFactory.GetManager<ISampleHeaderManager>();
        var samples = await manager.GetAllAsync(dal.Dal, fo);
        if (samples != null)
            await computationHelper.DeleteSamples(samples.Select(x => x.NUMECH_AE).ToList());

        // add sample
        var wineTank = await computationHelper.ReadWineTank(tank);
        await computationHelper.ReadProduct(product);
        var nextStage = string.IsNullOrEmpty(stage) ? operation.NextStage : stage;
        var year = context.Movement.MovementNumber.Substring(1, 4);
        // Takes a number from the pool of deleted samples while one is left, otherwise a new one
        // for the year.
        var counter = await GetSampleCounter(context, year);
        // Creation and entry date and time fall back to the current clock when the movement has no
        // instant.
        var sample = new anaeche
        {
            NUMECH_AE = counter,
            TYPECH_AE = "E",
            ECHCAL_AE = "O",
            DATCRE_AE = MappingTools.ToDateString(context.Movement.MovementInstant ?? DateTime.Now),
            HEUCRE_AE = MappingTools.ToTimeString(context.Movement.MovementInstant ?? DateTime.Now),
            DATSAI_AE = MappingTools.ToDateString(context.Movement.MovementInstant ?? DateTime.Now),
            NUMLOT_AL = context.Movement.MovementNumber,
            CODSIT_SE = wineTank.Site,
            CODCUV_CU = wineTank.Code,
            CODPRO_PR = product,
            CODSTA_ST = nextStage,
            VOLUME_CU = (double)volume
        };

        await manager.CreateAsync(dal.Dal, sample);

        // The tank and product summaries are refreshed after each stage sample as well as at the
        // end of the run.
        var analysisHandler = new AnalysisHandler(dal);
        await analysisHandler.UpdateTankAnalysis(await computationHelper.ReadRawWineTank(tank));
        await analysisHandler.UpdateProductAnalysis(product);
    }

    /// <summary>
    /// Each call takes an arbitrary number from the pool, since HashSet order is not specified, and
    /// removes it so it is used once; once the pool is empty, numbers come from AnalysisCounter for
    /// type "E" and the year.
    /// </summary>
    private async Task<string> GetSampleCounter(ComputationContext context, string year)
    {
        string result;
        if (context.SampleNumbers.Count > 0)
        {
            result = context.SampleNumbers.First();
            context.SampleNumbers.Remove(result);
        }
        else
        {
            var counter = new AnalysisCounter(dal);
            result = await counter.GetNextId("E", year);
        }

        return result;
    }

    private async Task CollectTankSamples(ComputationContext context)
    {
        // Il faut rapatrier les derniéres analyses de chaque cuve.
        var maxSampleNumber = context.SampleNumbers.Max();
        // Cached so each analysis type is read once across all tanks.
        var sampleTypeCache = ManagerFactory.CreateDataCache<anatyp, ISampleTypeManager>(dal.Dal);
        foreach (var tankTransfer in context.Transfers.TransferedTanks)
        {
            var fo = new FindOptions();
            // Qualifying samples are this tank's "E" samples for this product that do not belong
            // to this movement.
            fo.AddCriterion(Criteria.Equals(AnaecheFields.CODCUV_CU, tankTransfer.Tank));
            fo.AddCriterion(Criteria.Equals(AnaecheFields.CODPRO_PR, tankTransfer.Product));
            fo.AddCriterion(Criteria.Equals(AnaecheFields.TYPECH_AE, "E"));
            fo.AddCriterion(Criteria.Different(AnaecheFields.NUMLOT_AL, context.Movement.MovementNumber));
            if (!context.UseSamplesWithStage)
                fo.AddCriterion(Criteria.Equals(AnaecheFields.CODSTA_ST, string.Empty));

            // maxSampleNumber is the largest number left in the pool by string ordering, or null
            // when the pool is empty. Without it, samples dated up to and including the movement
            // day qualify; with it, samples from the movement day qualify only if their number
            // sorts below it.
            if (string.IsNullOrEmpty(maxSampleNumber))
            {
                fo.AddCriterion(Criteria.LessOrEquals(AnaecheFields.DATSAI_AE,
                                                    MappingTools.ToDateString(context.Movement.MovementInstant)));
            }
            else
            {
                var orLessCriteria = Criteria.Or(Criteria.Less(AnaecheFields.DATSAI_AE,
                                                                MappingTools.ToDateString(context.Movement.MovementInstant)),
                                                    Criteria.And(Criteria.Equals(AnaecheFields.DATSAI_AE,
                                                                                    MappingTools.ToDateString(context.Movement.MovementInstant)),
                                                                    Criteria.Less(AnaecheFields.NUMECH_AE, maxSampleNumber)));
                fo.AddCriterion(orLessCriteria);
            }

            if (!context.UseSampleFromExternalLabs)
                fo.AddCriterion(Criteria.Equals(AnaecheFields.CODLAB_AE, string.Empty));

            var managerHeader = ManagerFactory.GetManager<ISampleHeaderManager>();
            var headers = await managerHeader.GetAllAsync(dal.Dal, fo);
            // A tank with no qualifying sample adds no values, so its destination values come from
            // its sources alone.
            if ((headers != null) && (headers.Count != 0))
            {
                var numHeaders = headers.Select(x => x.NUMECH_AE).ToList();
                fo = new FindOptions();
                // Takes the values of every qualifying sample, leaving empty values out.
                fo.AddCriterion(Criteria.In(AnaechdFields.NUMECH_AE, numHeaders));
                fo.AddCriterion(Criteria.Different(AnaechdFields.VALANA_AD, ""));
                // Sorting by analysis code, then newest date and highest sample number first, puts
                // the latest value of each analysis at the head of its group.
                fo.AddToOrderBy(new SortInstruction(AnaechdFields.CODANA_AT),
                                new SortInstruction(AnaechdFields.DATANA_AD, true),
                                new SortInstruction(AnaechdFields.NUMECH_AE, true));

                var managerDetail = ManagerFactory.GetManager<ISampleDetailManager>();
                // On trie par pour ne conserver que la + récente par analyse
                var details = await managerDetail.GetAllAsync(dal.Dal, fo);
                if ((details != null) && (details.Count > 0))
                {
                    var previous = string.Empty;
                    foreach (var value in details)
                    {
                        // Only the first row of each analysis code is kept; the rest of its group
                        // is older.
                        if (!previous.Equals(value.CODANA_AT))
                        {
                            previous = value.CODANA_AT;
                            var sampleType = await sampleTypeCache.Get(new SampleTypePk { Code = value.CODANA_AT });
                            context.LastSampleValues.Add(new SampleValue
                            {
                                Tank = tankTransfer.Tank,
                                Product = tankTransfer.Product,
                                Sample = value.CODANA_AT,
                                Date = MappingTools.StringToDate(value.DATANA_AD),
                                Value = value.VALANA_AD,
                                Type = sampleType.TYPANA_AT
                            });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replays the lines in movement order, blending the source tank's current values into the
    /// destination's, and registers a sample header for each destination reached.
    /// </summary>
    private async Task ComputeAverageSamples(ComputationContext context)
    {
        foreach (var op in context.Movement.Operations)
        {
            if (op.Lines == null)
                continue;

            var computeAverage = false;
            var computeAverageTransfer = false;
            // The operation is read again here rather than taken from OperationParameters; the
            // same valid-movement rule decides the flags.
            var operation = await computationHelper.ReadOperation(op.Operation);
            IList<string> sampleCodes = null;
            if (context.Movement.Valid)
            {
                computeAverage = operation.Samples.ComputeDestination;
                computeAverageTransfer = operation.Samples.ComputeOriginDestination;
                // When the group cannot be read, sampleCodes stays null and every analysis code is
                // used.
                var sampleGroup = await computationHelper.ReadSampleGroup(operation.Samples.SampleGroup);
                if (sampleGroup != null)
                    sampleCodes = sampleGroup.AnalysisDefinitions.Select(x => x.Code).ToList();
            }

            foreach (var line in op.Lines)
            {
                // Either flag is enough here, whatever the operation type.
                if ((computeAverage) || (computeAverageTransfer))
                {
                    if ((line.Source.Type.Equals("K")) && (line.Destination.Type.Equals("K")))
                    {
                        if (await ComputeProduct(line.Destination.Product))
                        {
                            var quantitative = new Dictionary<string, decimal>();
                            var qualitative = new Dictionary<string, string>();
                            // Source values are read as they stand now, so a tank filled earlier
                            // in the movement passes on its already blended values.
                            foreach (var value in context.LastSampleValues.Where(x => x.Tank.Equals(line.Source.Code)
                                                                                    && x.Product.Equals(line.Source.Product)))
                            {
                                if ((sampleCodes == null) || (sampleCodes.Contains(value.Sample)))
                                {
                                    if (value.Type == 1)
                                        quantitative.Add(value.Sample, value.NumericValue);
                                    else
                                        qualitative.Add(value.Sample, value.Value);
                                }
                            }

                            foreach (var pair in quantitative)
                            {
                                if ((sampleCodes == null) || (sampleCodes.Contains(pair.Key)))
                                {
                                    var lastValue = context.LastSampleValues.FirstOrDefault(x => x.Tank.Equals(line.Destination.Code)
                                                                                                && x.Product.Equals(line.Destination.Product)
                                                                                                && x.Sample.Equals(pair.Key));

                                    if (lastValue != null)
                                    {
                                        // A destination with no final volume keeps its value,
                                        // which also avoids a division by zero.
                                        if (line.Destination.FinalVolume > 0)
                                        {
                                            // Volume-weighted mean: the old destination value
                                            // counts for the volume held before the line, the
                                            // source value for the moved volume. Old 12, final
                                            // volume 100, moved 40 and source 10 give (12*60 +
                                            // 10*40)/100 = 11.2.
                                            var newValue = ((lastValue.NumericValue * (line.Destination.FinalVolume - line.Volume))
                                                            + (pair.Value * line.Volume)) / line.Destination.FinalVolume;
                                            // Stored as invariant text so NumericValue can parse
                                            // it back.
                                            lastValue.Value = newValue.ToString(CultureInfo.InvariantCulture);
                                        }
                                    }
                                    else
                                    {
                                        // A destination without a value for this analysis takes
                                        // the source value unchanged.
                                        context.LastSampleValues.Add(new SampleValue
                                        {
                                            Tank = line.Destination.Code,
                                            Product = line.Destination.Product,
                                            Sample = pair.Key,
                                            Value = pair.Value.ToString(CultureInfo.InvariantCulture),
                                            Type = 1
                                        });
                                    }
                                }
                            }

                            foreach (var pair in qualitative)
                            {
                                if ((sampleCodes == null) || (sampleCodes.Contains(pair.Key)))
                                {
                                    var lastValue = context.LastSampleValues.FirstOrDefault(x => x.Tank.Equals(line.Destination.Code)
                                                                                                && x.Product.Equals(line.Destination.Product)
                                                                                                && x.Sample.Equals(pair.Key));
                                    if (lastValue != null)
                                    {
                                        if (line.Destination.FinalVolume > 0)
                                        {
                                            // Marker values leave the destination's existing value
                                            // untouched.
                                            if (!pair.Value.Equals(DifferenceValue))
                                                lastValue.Value = pair.Value;
                                        }
                                    }
                                    else
                                    {
                                        // A new qualitative entry copies the value as it is,
                                        // marker included; SaveSamples leaves the marker out.
                                        context.LastSampleValues.Add(new SampleValue
                                        {
                                            Tank = line.Destination.Code,
                                            Product = line.Destination.Product,
                                            Sample = pair.Key,
                                            Value = pair.Value,
                                            Type = 2
                                        });
                                    }
                                }
                            }

                            // One header per destination tank, product and operation number;
                            // several lines of one operation share it.
                            var header = context.SampleHeaders.FirstOrDefault(x => x.Tank.Equals(line.Destination.Code)
                                                                                    && x.Product.Equals(line.Destination.Product)
                                                                                    && x.OperationNumber.Equals(line.OperationNumber));
                            if (header == null)
                            {
                                header = new SampleHeader
                                {
                                    Tank = line.Destination.Code,
                                    Product = line.Destination.Product,
                                    OperationNumber = line.OperationNumber,
                                    SampleGroup = operation.Samples.SampleGroup
                                };

                                context.SampleHeaders.Add(header);
                            }

                            // The last line for the header sets its volume.
                            header.Volume = line.Destination.FinalVolume;
                        }
                    }
                }
            }

            sampleCodes = null;
        }
    }

    /// <summary>
    /// Writes one sample per header holding every current value for its tank and product, then
    /// inserts all headers and all details in two batches.
    /// </summary>
    private async Task SaveSamples(ComputationContext context)
    {
        IList<anaechd> details = [];
        IList<anaeche> headers = [];
        var year = context.Movement.MovementNumber.Substring(1, 4);
        var formatter = new SampleTypeFormatter();
        foreach (var header in context.SampleHeaders)
        {
            string sampleNumber = null;
            var counter = 0;
            // Headers sharing a tank and product but not an operation number each get their own
            // sample with the same values.
            foreach (var sample in context.LastSampleValues.Where(x => x.Tank.Equals(header.Tank)
                                                                        && x.Product.Equals(header.Product)
                                                                        && !x.Value.Equals(DifferenceValue)))
            {
                // A number is taken on the first value only, so a header without values uses no
                // number.
                sampleNumber ??= await GetSampleCounter(context, year);

                var sampleType = await computationHelper.ReadSampleType(sample.Sample);
                // Details are numbered per sample as "01", "02" and so on.
                counter++;

                details.Add(new anaechd
                {
                    NUMECH_AE = sampleNumber,
                    NUMANA_AD = counter.ToString("00"),
                    CODANA_AT = sample.Sample,
                    VALANA_AD = formatter.Format(sampleType, sample.Value),
                    DATANA_AD = MappingTools.ToDateString(context.Movement.MovementInstant)
                });
            }

            // Headers are written only for samples that got at least one detail.
            if (sampleNumber != null)
            {
                var tank = await computationHelper.ReadRawWineTank(header.Tank);
                headers.Add(new anaeche
                    {
                        NUMECH_AE = sampleNumber,
                        TYPECH_AE = "E",
                        ECHCAL_AE = "O",
                        CODANA_AG = header.SampleGroup,
                        CODCUV_CU = header.Tank,
                        VOLUME_CU = (double)header.Volume,
                        CODPRO_PR = header.Product,
                        CODSIT_SE = tank.CODSIT_SE,
                        CODSTA_ST = string.Empty,
                        DATCRE_AE = MappingTools.ToDateString(context.Movement.MovementInstant),
                        HEUCRE_AE = MappingTools.ToTimeString(context.Movement.MovementInstant),
                        DATSAI_AE = MappingTools.ToDateString(context.Movement.MovementInstant),
                        NUMLOT_AL = context.Movement.MovementNumber
                    });

                // Queued so the final refresh covers every tank and product that received a
                // sample.
                context.Tanks.Add(header.Tank);
                context.Products.Add(header.Product);
                sampleNumber = null;
            }
        }

        // Headers exist only when details do; headers are inserted before their details.
        if (details.Count > 0)
        {
            var managerHeader = ManagerFactory.GetManager<ISampleHeaderManager>();
            await managerHeader.CreateAllAsync(dal.Dal, headers);

            var managerDetail = ManagerFactory.GetManager<ISampleDetailManager>();
            await managerDetail.CreateAllAsync(dal.Dal, details);
        }
    }

    /// <summary>
    /// Refreshes the last-analysis summary of every collected tank, then of every collected
    /// product.
    /// </summary>
    private async Task UpdateLastAnalysis(ComputationContext context)
    {
        var analysisHandler = new AnalysisHandler(dal);
        foreach (var tank in context.Tanks)
            await analysisHandler.UpdateTankAnalysis(await computationHelper.ReadRawWineTank(tank));

        foreach (var product in context.Products)
            await analysisHandler.UpdateProductAnalysis(product);
    }
}
