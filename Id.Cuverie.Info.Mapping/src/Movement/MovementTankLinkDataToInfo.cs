/*
 * Maps a MovementTankLink, which holds a tank link row and a product row, into a
 * MovementTankLinkInfo. The tank link columns are copied directly, and the product part is
 * delegated to a product mapper obtained once when the instance is created.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementTankLinkDataToInfo : AbstractGenericMapper<MovementTankLink, MovementTankLinkInfo>
{
	#region Fields ------------------------------------------------------------

	private IGenericMapper<produit, Model.Product.ProductInfo> productMapper;

	#endregion

	#region Constructors ------------------------------------------------------

	public MovementTankLinkDataToInfo()
	{
		MapperFactory mapperFactory = new MapperFactory();

		// Fetching the product mapper in the constructor lets every transformation reuse it
		// instead of asking a factory again.
		productMapper = mapperFactory.GetMapper<produit, Model.Product.ProductInfo>(true);
	}

	#endregion

	#region Protected overrides of AbstractGenericMapper<MovementTankLink,MovementTankLinkInfo>

	protected override MovementTankLinkInfo DoTransformation(MovementTankLink source, IMappingContext context)
	{
		// A null link yields a null info rather than a NullReferenceException on TankLink.
		if (source == null)
			return null;

		// Product is mapped with the same context as the link, so the nested mapping shares it.
		return new MovementTankLinkInfo
		       {
			       MovementNumber = source.TankLink.NUMMVT_MV,
			       OperationNumber = source.TankLink.NUMOPE_MO,
			       WineTank = source.TankLink.CODCUV_CU,
			       ProductCode = source.TankLink.CODPRO_PR,
			       Product = productMapper.Transform(source.Product, context),
			       TransferredVolume = source.TankLink.VOLUME_ML,
			       Sample = source.TankLink.NUMECH_AE,               
			       EmptyingMovement = source.TankLink.NUMVID_MN,                 
		       };


		} 
	#endregion
}
