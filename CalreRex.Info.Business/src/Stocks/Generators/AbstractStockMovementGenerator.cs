using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Stocks.Generators
{
	/// <summary>
	/// Generator of stock movements pieces. It can be a regular one or a dispatch.
	/// </summary>
	public abstract class AbstractStockMovementGenerator : IStockMovementGenerator
	{
		/// <summary>
		/// Instance of the data abstarction layer.
		/// </summary>
		protected readonly IDalApports dal;

		/// <inheritdoc/>
		public string Company { get; init; } = null!;

		/// <inheritdoc/>
		public string Deposit { get; init; } = null!;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dal">Instance of the data abstarction layer</param>
		protected AbstractStockMovementGenerator(IDalApports dal)
		{
			this.dal = dal;
		}

		/// <inheritdoc/>
		public async Task Generate()
		{
			// Runs before any generation so a refused generation changes nothing.
			await CheckGenerationCanBeDone();

			var result = await DoGeneration();

			// Checks run on the generated result before existing pieces are touched, so a failing
			// check leaves stored pieces intact.
			await CheckPieces(result);

			// Remove existing pieces
			var handler = new PieceHandler(dal);
			// Pieces with the same identifiers are deleted first so saving replaces rather than
			// duplicates them. The deletes and saves are separate calls, so a failure partway can
			// leave pieces removed but not recreated.
			await handler.Delete(result.Pieces.Select(x => x.Identifier));

			// Create pieces
			var mapper = new MapperFactory().GetMapper<StockMovementsPiece, Piece>(true);
			// Each piece is mapped to the stored entity and saved one at a time, in result order.
			foreach (var piece in result.Pieces)
			{
				await handler.SavePiece(mapper.Transform(piece));
			}

			// Finalization / cleaning
			await FinalizeGeneration(result);
		}

		/// <summary>
		/// Finalizes the generation.
		/// </summary>
		/// <remarks>This method is intended to be overriden, but it can be skipped.</remarks>
		/// <param name="generation">Generation made</param>
		protected virtual Task FinalizeGeneration(GenerationResult generation)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Check generated pieces
		/// </summary>
		/// <remarks>This method is intended to be overriden, but it can be skipped.</remarks>
		/// <param name="generation">Generation made</param>
		protected virtual async Task CheckPieces(GenerationResult generation)
		{
		}

		/// <summary>
		/// Checks that the generation can be done, before invoking it.
		/// </summary>
		protected abstract Task CheckGenerationCanBeDone();

		/// <summary>
		/// Generates the pieces.
		/// </summary>
		/// <returns>Generated context for the generation</returns>
		protected abstract Task<GenerationResult> DoGeneration();

		/// <summary>
		/// Context of the generation. Each generator does its own processing, but all are similar.
		/// </summary>
		public class GenerationResult
		{
			/// <summary>
			/// Generated pieces.
			/// </summary>
			public required IEnumerable<StockMovementsPiece> Pieces { get; set; }
		}
	}
}
