/*
 * Builds up to three stock movement pieces for a stock command: one for articles, one for duty
 * articles and one for components. Which pieces are built depends on the model type code FCTSTK_TM
 * and on the stock flags of the model and the company. DoGeneration loads a GenerationContext once
 * and hands it to each generator. Each generator reuses the piece whose identifier is already
 * stored on the Command, or creates a new one, and then rebuilds its movement lines from the
 * command lines. FinalizeGeneration compares the new identifiers with the stored ones, deletes
 * pieces that were replaced or are no longer produced, and writes the three identifiers back to
 * the command header row. All steps share the Command object and the dal from the base class.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Mapping;
using Id.Common.Query.Filters;
using Id.Common.Text;
using Id.Common.Tools;
using BriroDor.Base;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Piece = CalreRex.Data.Entities.Manager.Stocks.Piece;

namespace CalreRex.Info.Business.Stocks.Generators
{
    /// <summary>
    /// Génération des pièces de mouvements à partir des commandes de mouvement de stock
    /// </summary>
    class StockCommandMovementGenerator : AbstractStockMovementGenerator
    {
        /// <summary>
        /// Read by every generation step; FinalizeGeneration also overwrites its three movement
        /// bill identifiers, so the same instance reflects the new state after generation.
        /// </summary>
        public required StockCommandInfo Command { get; init; }

        public StockCommandMovementGenerator(IDalApports dal) : base(dal)
        {
        }

        /// <summary>
        /// Generation is refused for a validated command; any other state passes. Nothing here is
        /// asynchronous, so a completed task is returned.
        /// </summary>
        protected override Task CheckGenerationCanBeDone()
        {
            if (Command.State == CalreRex.Info.Model.Stocks.Command.CommandState.Validated)
            {
                throw new InvalidOperationException("La génération de mouvements ne peut pas être faite pour une commande validée");
            }

            return Task.CompletedTask;
        }

        protected override async Task<GenerationResult> DoGeneration()
        {
            // The model, company parameters and article data are read once here and shared by all
            // three generators below.
            var context = await InitGenerationContext();
            // Pieces starts empty so the result is valid even before the null filtering below.
            var result = new StockCommandGenerationResult { Pieces = [] };

            // Generate article movement piece
            StockMovementsPiece? articlesMovements;

            // Internal command types CAI and CVI get paired input and output movements instead of
            // the single-direction article piece.
            if(context.Model.ModelType.FCTSTK_TM.IsOneOf("CAI", "CVI"))
            {
                articlesMovements = await GenerateInternalCommandMovementsPiece(context);
            }
            else
            {
                articlesMovements = await GenerateArticlesMovementsPiece(context);
            }

            // Stays null when the generator decided no article piece applies; FinalizeGeneration
            // then removes any piece stored for it.
            result.ArticlesMovementIdentifier = articlesMovements?.Identifier;

            // Generate duty articles movement piece
            var dutyArticleMovements = await GenerateDutyArticlesMovementsPieceAsync(context);
            result.DutyArticlesMovementIdentifier = dutyArticleMovements?.Identifier;

            // Generate components movement piece
            var componentMovements = await GenerateComponentMovementsPieceAsync(context);
            result.ComponentsMovementIdentifier = componentMovements?.Identifier;

            var pieces = new[] { articlesMovements, dutyArticleMovements, componentMovements };
            // Skipped generators return null and are dropped here, so Pieces holds between zero
            // and three pieces.
            result.Pieces = pieces.Where(x => x != null)!;

            return result;
        }

        protected override async Task FinalizeGeneration(GenerationResult generation)
        {
            // Relies on receiving the StockCommandGenerationResult built by DoGeneration; another
            // result type would give null here.
            var commandResult = (generation as StockCommandGenerationResult)!;
            // Gathers every stale piece identifier so that they are all deleted in one
            // PieceHandler call.
            var toDelete = new List<string>();

            if(commandResult.ArticlesMovementIdentifier != null)
            {
                // An identifier that differs from the stored one means a new document replaced the
                // old one, which must be removed. When nothing was stored, nothing is added to the
                // delete list.
                if (commandResult.ArticlesMovementIdentifier != Command.MovementBillIdentifier && !string.IsNullOrEmpty(Command.MovementBillIdentifier))
                {
                    toDelete.Add(Command.MovementBillIdentifier!);
                }
       
                Command.MovementBillIdentifier = commandResult.ArticlesMovementIdentifier;
            }
            else
            {
                // No article piece was produced this time, so a stored one is stale. For example,
                // stored "A" with a null result deletes "A" and clears the field.
                if (!string.IsNullOrEmpty(Command.MovementBillIdentifier))
                {
                    toDelete.Add(Command.MovementBillIdentifier!);
                }

                Command.MovementBillIdentifier = null;
            }

            // Same reconciliation as for articles: a differing identifier replaces and deletes the
            // old one, and a null result deletes and clears it.
            if (commandResult.DutyArticlesMovementIdentifier != null)
            {
                if (commandResult.DutyArticlesMovementIdentifier != Command.DutyMovementBillIdentifier && !string.IsNullOrEmpty(Command.DutyMovementBillIdentifier))
                {
                    toDelete.Add(Command.DutyMovementBillIdentifier!);
                }

                Command.DutyMovementBillIdentifier = commandResult.DutyArticlesMovementIdentifier;
            }
            else
            {
                if (!string.IsNullOrEmpty(Command.DutyMovementBillIdentifier))
                {
                    toDelete.Add(Command.DutyMovementBillIdentifier!);
                }

                Command.DutyMovementBillIdentifier = null;
            }

            // Same rule for the component piece: a stored identifier equal to the new one is kept,
            // so a reused piece is never deleted.
            if (commandResult.ComponentsMovementIdentifier != null)
            {
                if (commandResult.ComponentsMovementIdentifier != Command.ComponentMovementBillIdentifier && !string.IsNullOrEmpty(Command.ComponentMovementBillIdentifier))
                {
                    toDelete.Add(Command.ComponentMovementBillIdentifier!);
                }

                Command.ComponentMovementBillIdentifier = commandResult.ComponentsMovementIdentifier;
            }
            else
            {
                if (!string.IsNullOrEmpty(Command.ComponentMovementBillIdentifier))
                {
                    toDelete.Add(Command.ComponentMovementBillIdentifier!);
                }

                Command.ComponentMovementBillIdentifier = null;
            }

            // PieceHandler is created only when at least one piece has to be removed.
            if(toDelete.Any())
            {
                var handler = new PieceHandler(dal);
                await handler.Delete(toDelete);
            }

            // Update advance movement fields
            var commandMgr = ManagerFactory.GetManager<ICommandHeaderManager>();

            // The header row is matched on IDTCSE_SE equal to the command identifier, and all
            // three identifier columns are written every time, whether they changed or not.
            await commandMgr
                .GetQuery(dal.Dal)
                .Where(x => x.IDTCSE_SE.Equals(Command.Identifier))
                .PrepareUpdate()
                .Set(c => c.IDTMVT_ME, MappingTools.HandleString(Command.MovementBillIdentifier))
                .Set(c => c.IDTMDR_SE, MappingTools.HandleString(Command.DutyMovementBillIdentifier))
                .Set(c => c.IDTMCM_SE, MappingTools.HandleString(Command.ComponentMovementBillIdentifier))
                .ExecuteAsync();
        }

        /// <summary>
        /// Loads the model by the command's model code and the company stock parameters in
        /// read-only mode. Article data is keyed by article code, and the generators index it with
        /// each line's Article.
        /// </summary>
        private async Task<GenerationContext> InitGenerationContext()
        {
            var modelManager = ManagerFactory.GetManager<IStockModelManager>();
            var stockParametersManager = ManagerFactory.GetManager<ICompanyStockParametersManager>();

            // Starts from the struct's default value and then fills each property.
            GenerationContext context = default;
            context.Model = await modelManager.GetByCodeWithInfos(dal.Dal, new() { Code = Command.Model });
            context.CompanyParameters = await stockParametersManager.GetByCode(dal.Dal, new CompanyStockParametersPk { Code = Command.Company }).ReadOnly().GetObjectAsync();
            context.Articles = await Command.GetArticleData(dal);

            return context;
        }

        /// <summary>
        /// Being a struct, each generator gets its own copy; the generators only read from it.
        /// </summary>
        private struct GenerationContext
        {
            public ModelData Model { get; set; }
            public psocstk CompanyParameters { get; set; }
            public IDictionary<string, Data.Entities.Manager.Articles.ArticleData> Articles { get; set; }
        }

        /// <summary>
        /// Carries the identifier of each generated piece, or null when that piece was skipped,
        /// from DoGeneration to FinalizeGeneration.
        /// </summary>
        public class StockCommandGenerationResult : GenerationResult
        {
            public string? ArticlesMovementIdentifier { get; set; }
            public string? DutyArticlesMovementIdentifier { get; set; }
            public string? ComponentsMovementIdentifier { get; set; }
        }

        #region Generation

        private async Task<StockMovementsPiece> GenerateArticlesMovementsPiece(GenerationContext context)
        {
            // Because && binds tighter than ||, this reads CFD || (QTESTK_SO && MAJPHY_MS). A CFD
            // command always generates; any other type needs both flags true.
            bool mustGenerate = context.Model.ModelType.FCTSTK_TM == "CFD" || context.CompanyParameters.QTESTK_SO && context.Model.Model.MAJPHY_MS;

            if (!mustGenerate)
            {
                return null!;
            }

            // CDR and CDV are outputs, while CDA, CFA and CFD are inputs. Another type whose flags
            // passed the check above throws here, and one whose flags failed has already returned
            // null.
            string movementCode = context.Model.ModelType.FCTSTK_TM switch
            {
                "CDR" => GetOutputMovementCode(context.Model.Model),
                "CDV" => GetOutputMovementCode(context.Model.Model),
                "CDA" => GetInputMovementCode(context.Model.Model),
                "CFA" => GetInputMovementCode(context.Model.Model),
                "CFD" => GetInputMovementCode(context.Model.Model),
                _ => throw new InvalidOperationException("Cannot create movement piece for this kind of command")
            };

            var movementPiece = await GetOrCreateArticlesMovementPiece(context);
            // Replacing the list means a reused piece loses its old movements, which are rebuilt
            // entirely from the current command lines.
            movementPiece.Movements = new List<StockMovementInfo>();

            // Lines without an article are ignored. Any article missing from context.Articles
            // makes the lookup below throw.
            foreach (var line in Command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)))
            {
                var article = context.Articles[line.Article!];

                // CFD keeps only articles whose stage is PHD or DRT and books them on the duty
                // deposit with the command third as harvester.
                if(context.Model.ModelType.FCTSTK_TM == "CFD")
                {
                    if(article.Stage.GSTSTK_SD.IsOneOf("PHD", "DRT"))
                    {
                        movementPiece.Movements.Add(new StockMovementInfo
                        {
                            Identifier = IdGen.GetId(),
                            LineNumber = (uint)movementPiece.Movements.Count + 1,
                            MovementCode = movementCode,
                            Deposit = Command.DutyDeposit,
                            Harvester = Command.Third,
                            Article = line.Article,
                            Batch = line.Batch,
                            Year = line.Year,
                            Quantity = line.Quantity!.Value
                        });
                    }
                }
                else
                {
                    // Other types keep only articles whose stage is PHD or PHY and book them on
                    // the physical deposit with the line's location and no harvester.
                    if(article.Stage.GSTSTK_SD.IsOneOf("PHD", "PHY"))
                    {
                        movementPiece.Movements.Add(new StockMovementInfo
                        {
                            Identifier = IdGen.GetId(),
                            LineNumber = (uint)movementPiece.Movements.Count + 1,
                            MovementCode = movementCode,
                            Deposit = Command.PhysicalDeposit,
                            Article = line.Article,
                            Location = line.Location,
                            Batch = line.Batch,
                            Year = line.Year,
                            Quantity = line.Quantity!.Value
                        });
                    }
                }
            }

            return movementPiece;
        }

        private async Task<StockMovementsPiece> GenerateInternalCommandMovementsPiece(GenerationContext context)
        {
            // Returns null when the model does not update duty stock, which leads
            // FinalizeGeneration to delete any stored article piece.
            if (!context.Model.Model.MAJDRT_MS)
            {
                return null!;
            }

            if(!context.Model.ModelType.FCTSTK_TM.IsOneOf("CAI", "CVI"))
            {
                return null!;
            }

            // Both codes are needed, so a model lacking either the input or the output code throws
            // before any piece is loaded.
            string inputMovementCode = GetInputMovementCode(context.Model.Model);
            string outputMovementCode = GetOutputMovementCode(context.Model.Model);

            string? inputThird = null, outputThird = null;

            // CAI takes stock in from the annex third and out from the command third; CVI does the
            // opposite.
            if (context.Model.ModelType.FCTSTK_TM == "CAI")
            {
                inputThird = Command.AnnexThird;
                outputThird = Command.Third;
            }
            else if(context.Model.ModelType.FCTSTK_TM == "CVI")
            {
                inputThird = Command.Third;
                outputThird = Command.AnnexThird;
            }

            var movementPiece = await GetOrCreateArticlesMovementPiece(context);
            movementPiece.Movements = new List<StockMovementInfo>();

            foreach (var line in Command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)))
            {
                var article = context.Articles[line.Article!];

                // Only PHD and DRT stage articles move, and each one yields two movements with the
                // same deposit, article, batch, year and quantity. For example, a first line gets
                // numbers 1 (input) and 2 (output), and a second line gets 3 and 4.
                if (article.Stage.GSTSTK_SD.IsOneOf("PHD", "DRT"))
                {
                    movementPiece.Movements.Add(new StockMovementInfo
                    {
                        Identifier = IdGen.GetId(),
                        LineNumber = (uint)movementPiece.Movements.Count + 1,
                        MovementCode = inputMovementCode,
                        Deposit = Command.DutyDeposit,
                        Harvester = inputThird,
                        Article = line.Article,
                        Batch = line.Batch,
                        Year = line.Year,
                        Quantity = line.Quantity!.Value
                    });

                    movementPiece.Movements.Add(new StockMovementInfo
                    {
                        Identifier = IdGen.GetId(),
                        LineNumber = (uint)movementPiece.Movements.Count + 1,
                        MovementCode = outputMovementCode,
                        Deposit = Command.DutyDeposit,
                        Harvester = outputThird,
                        Article = line.Article,
                        Batch = line.Batch,
                        Year = line.Year,
                        Quantity = line.Quantity!.Value
                    });                    
                }
            }

            return movementPiece;
        }

        private async Task<StockMovementsPiece> GenerateDutyArticlesMovementsPieceAsync(GenerationContext context)
        {
            if (!context.Model.Model.MAJDRT_MS)
            {
                return null!;
            }

            // Duty article movements apply only to CDR, CDA and CDV, and only when MAJDRT_MS is
            // set.
            if(!context.Model.ModelType.FCTSTK_TM.IsOneOf("CDR", "CDA", "CDV"))
            {
                return null!;
            }

            string movementCode = context.Model.ModelType.FCTSTK_TM switch
            {
                "CDR" => GetOutputMovementCode(context.Model.Model),
                "CDV" => GetOutputMovementCode(context.Model.Model),
                "CDA" => GetInputMovementCode(context.Model.Model),
                _ => throw new InvalidOperationException("Cannot create movement piece for this kind of command")
            };

            // Once both checks pass, a piece is returned even when no line has duty articles, so
            // an empty piece can be produced and saved under its identifier.
            var movementPiece = await GetOrCreateDutyArticlesMovementPiece(context);
            movementPiece.Movements = new List<StockMovementInfo>();

            // Flattens the duty articles of every command line and skips lines whose list is null.
            // Unlike the article pieces, no filter on an empty article code is applied.
            foreach (var line in Command.Articles.Where(a => a.DutyArticles != null).SelectMany(a => a.DutyArticles!))
            {
                movementPiece.Movements.Add(new StockMovementInfo
                {
                    Identifier = IdGen.GetId(),
                    LineNumber = (uint)movementPiece.Movements.Count + 1,
                    MovementCode = movementCode,
                    Deposit = Command.DutyDeposit,
                    Harvester = Command.Third,
                    Article = line.Article,
                    Batch = line.Batch,
                    Year = line.Year,
                    Quantity = line.Quantity
                });
            }

            return movementPiece;
        }


        private async Task<StockMovementsPiece> GenerateComponentMovementsPieceAsync(GenerationContext context)
        {
            // A null or empty component list means no component piece, so FinalizeGeneration
            // deletes a stored one.
            if(Command.Components == null || Command.Components.Count == 0)
            {
                return null!;
            }

            if(!context.Model.ModelType.FCTSTK_TM.IsOneOf("CFA", "CFD"))
            {
                return null!;
            }

            // CFA is skipped only when both MAJPHY_MS and QTESTK_SO are false. For example, CFA
            // with MAJPHY_MS true and QTESTK_SO false gets a component piece but no article piece,
            // because the article piece needs both flags.
            if(context.Model.ModelType.FCTSTK_TM == "CFA" && !context.Model.Model.MAJPHY_MS && !context.CompanyParameters.QTESTK_SO)
            {
                return null!;
            }

            bool isDuty = context.Model.ModelType.FCTSTK_TM == "CFD";
            // Components always leave stock, so only the output code is used.
            string movementCode = GetOutputMovementCode(context.Model.Model);

            var movementPiece = await GetOrCreateComponentsMovementPiece(context);
            movementPiece.Movements = new List<StockMovementInfo>();

            foreach(var line in Command.Components.Where(c => !string.IsNullOrEmpty(c.Article)))
            {
                movementPiece.Movements.Add(new StockMovementInfo
                {
                    Identifier = IdGen.GetId(),
                    LineNumber = (uint)movementPiece.Movements.Count + 1,
                    MovementCode = movementCode,
                    Deposit = isDuty ? Command.DutyDeposit : Command.PhysicalDeposit,
                    Harvester = isDuty ? Command.Third : null,
                    Location = isDuty ? null : line.Location,
                    Article = line.Article,
                    Batch = line.Batch,
                    Year = line.Year,
                    Quantity = line.Quantity!.Value
                });
            }

            return movementPiece;
        }

        /// <summary>
        /// Shared by the article and internal generators. CFD, CAI and CVI give a duty (DRT) piece;
        /// other types give a physical (PHY) piece.
        /// </summary>
        private async Task<StockMovementsPiece> GetOrCreateArticlesMovementPiece(GenerationContext context)
        {
            bool dutyPiece = context.Model.ModelType.FCTSTK_TM.IsOneOf("CFD", "CAI", "CVI");

            StockMovementsPiece? pieceInfo = null;

            if (!string.IsNullOrEmpty(Command.MovementBillIdentifier))
            {
                var handler = new PieceHandler(dal);
                // Loads the stored piece through PieceHandler and maps it. First throws if no
                // piece comes back for that identifier.
                pieceInfo = MapperFacade.Map<Piece, StockMovementsPiece>((await handler.GetPieces([Command.MovementBillIdentifier], false)).First());
            }
            else
            {
                // Company and StockType are set only on a new piece; a loaded piece keeps the
                // values it was stored with.
                pieceInfo = new StockMovementsPiece
                {
                    Identifier = IdGen.GetId(),
                    Company = Command.Company,
                    StockType = dutyPiece ? "DRT" : "PHY",
                };
            }

            // Deposit, model, label and date are refreshed from the command in both cases, so
            // edits to the command reach the existing piece.
            pieceInfo.Deposit = dutyPiece ? Command.DutyDeposit : Command.PhysicalDeposit;
            pieceInfo.Model = Command.Model;
            pieceInfo.Label = Command.Label;
            // The command's movement date becomes a DateTime at midnight.
            pieceInfo.MovementDate = Command.MovementDate.ToDateTime(TimeOnly.MinValue);

            return pieceInfo;
        }

        /// <summary>
        /// The duty article piece is always a DRT piece on the duty deposit, whatever the command
        /// type.
        /// </summary>
        private async Task<StockMovementsPiece> GetOrCreateDutyArticlesMovementPiece(GenerationContext context)
        {
            StockMovementsPiece? pieceInfo = null;

            if (!string.IsNullOrEmpty(Command.DutyMovementBillIdentifier))
            {
                var handler = new PieceHandler(dal);
                pieceInfo = MapperFacade.Map<Piece, StockMovementsPiece>((await handler.GetPieces([Command.DutyMovementBillIdentifier], false)).First());
            }
            else
            {
                pieceInfo = new StockMovementsPiece
                {
                    Identifier = IdGen.GetId(),
                    Company = Command.Company,
                    StockType = "DRT",
                };
            }

            pieceInfo.Deposit = Command.DutyDeposit;
            pieceInfo.Model = Command.Model;
            pieceInfo.Label = Command.Label;
            pieceInfo.MovementDate = Command.MovementDate.ToDateTime(TimeOnly.MinValue);

            return pieceInfo;
        }

        /// <summary>
        /// Only CFD gives a duty component piece; CFA, the only other type that reaches here, gives
        /// a physical piece.
        /// </summary>
        private async Task<StockMovementsPiece> GetOrCreateComponentsMovementPiece(GenerationContext context)
        {
            bool dutyPiece = context.Model.ModelType.FCTSTK_TM == "CFD";

            StockMovementsPiece? pieceInfo = null;

            if (!string.IsNullOrEmpty(Command.ComponentMovementBillIdentifier))
            {
                var handler = new PieceHandler(dal);
                pieceInfo = MapperFacade.Map<Piece, StockMovementsPiece>((await handler.GetPieces([Command.ComponentMovementBillIdentifier], false)).First());
            }
            else
            {
                pieceInfo = new StockMovementsPiece
                {
                    Identifier = IdGen.GetId(),
                    Company = Command.Company,
                    StockType = dutyPiece ? "DRT" : "PHY",
                };
            }

            pieceInfo.Deposit = dutyPiece ? Command.DutyDeposit : Command.PhysicalDeposit;
            pieceInfo.Model = Command.Model;
            pieceInfo.Label = Command.Label;
            pieceInfo.MovementDate = Command.MovementDate.ToDateTime(TimeOnly.MinValue);

            return pieceInfo;
        }

        /// <summary>
        /// Returns the model's input movement code PREENT_MS and throws, naming the model code,
        /// when it is null or empty.
        /// </summary>
        private string GetInputMovementCode(pmodstk model)
        {
            if (string.IsNullOrEmpty(model.PREENT_MS))
            {
                throw new InvalidOperationException($"Pas de code mouvement prévisionnel d'entrée pour le modèle {model.CODMOD_MS}");
            }

            return model.PREENT_MS;
        }

        /// <summary>
        /// Returns the model's output movement code PRESOR_MS and throws in the same way when it is
        /// missing, which aborts generation before any movement is built.
        /// </summary>
        private string GetOutputMovementCode(pmodstk model)
        {
            if (string.IsNullOrEmpty(model.PRESOR_MS))
            {
                throw new InvalidOperationException($"Pas de code mouvement prévisionnel de sortie pour le modèle {model.CODMOD_MS}");
            }

            return model.PRESOR_MS;
        }

        #endregion
    }
}
