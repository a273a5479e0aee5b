/*
 * Adds no members to AbstractCustomDataInfo, so it carries exactly the inherited ones.
 */
using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Model.Entities;

public class ThirdCustomDataInfo : AbstractCustomDataInfo
{

}
