/*
 * Saves a single supplementary field for a product or DCA record. It looks up the row by entity
 * type code, data identifier and data kind, and builds a new row in memory if none exists. It
 * writes the value into the text column or the memo column depending on the data type, then saves
 * the row with CreateOrUpdateAsync.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Base;

public class FurtherInformationsHandler
{
    private IDalCuverie dal;
        
    public FurtherInformationsHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }
        
    public async Task Store(EntityType type, string dataIdent, string dataKind, DataType dataType, string value)
    {
        // 1ère étape récupérer la Furtherinformation correspondante
        string entityType = GetType(type);
        IFurtherInformationsManager manager = ManagerFactory.GetManager<IFurtherInformationsManager>();
            
        SingleQuery<fichcpl> query = manager.GetByCode(dal.Dal, new FurtherInformationsPk() { DataType = entityType, DataIdent = dataIdent, DataKind = dataKind });
            
        fichcpl furtherInformation = await query.GetObjectAsync();

        // A missing row gets its three key columns filled here, so CreateOrUpdateAsync can insert
        // it under the same key it was searched by.
        if (furtherInformation == null )
        {
            furtherInformation = new fichcpl() { CODFIC_FH = entityType, CODDON_FH = dataIdent, CODRUB_FH = dataKind};
        }
        
        // Memo goes to the memo column, and Alphanumeric, Numeric and Misc go to the text column.
        // The other column is blanked so only one holds the value. A data type not listed leaves
        // both columns unchanged.
        switch (dataType)
        {
            case DataType.Alphanumeric:
                    furtherInformation.VALTEX_FH  = value;
                    furtherInformation.VALMEM_FH = string.Empty;
                break;
            case DataType.Numeric:
                    furtherInformation.VALTEX_FH  = value;
                    furtherInformation.VALMEM_FH = string.Empty;
                break;
            case DataType.Memo:
                furtherInformation.VALTEX_FH = string.Empty;
                furtherInformation.VALMEM_FH = value;
                break;
            case DataType.Misc:
                furtherInformation.VALTEX_FH  = value;
                furtherInformation.VALMEM_FH = string.Empty;
                break;
        }

        await manager.CreateOrUpdateAsync(dal.Dal, furtherInformation);
    }

    private string GetType(EntityType type)
    {
        // The switch has no default arm, so an EntityType other than Product or Dca throws
        // SwitchExpressionException.
        return type switch
        {
            EntityType.Product => "PRO",
            EntityType.Dca => "DCA"
        };
    }
}
