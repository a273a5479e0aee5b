/*
 * Manager contracts over gtabfic rows keyed by uint, the same type as NUMENR_XX.
 * IAbstractTabficManager adds nothing to IManager<gtabfic, uint>, and the eighteen interfaces that
 * follow derive from it without members. So they all share one set of operations and differ only
 * as types; code written against IAbstractTabficManager accepts any of them.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

/// <summary>
/// Manager for the lookup rows of gtabfic of one table code.
/// </summary>
public interface IAbstractTabficManager
    : IManager<gtabfic, uint>
{
}

/// <summary>
/// Empty marker interface; its type identity is its only difference from the base contract.
/// </summary>
public interface IAddressTypeManager : IAbstractTabficManager { }
public interface ICompanyManager : IAbstractTabficManager { }
public interface IFunctionManager : IAbstractTabficManager { }
public interface IServiceManager : IAbstractTabficManager { }
public interface IThirdCategoryManager : IAbstractTabficManager { }
public interface ISectorAssignmentManager : IAbstractTabficManager { }
public interface ITitleManager : IAbstractTabficManager { }
public interface IThirdTypeManager : IAbstractTabficManager { }
/// <summary>
/// Ten numbered variants, 01 to 10, each an empty marker on the same base.
/// </summary>
public interface IThirdCustomData01Manager : IAbstractTabficManager { }
public interface IThirdCustomData02Manager : IAbstractTabficManager { }
public interface IThirdCustomData03Manager : IAbstractTabficManager { }
public interface IThirdCustomData04Manager : IAbstractTabficManager { }
public interface IThirdCustomData05Manager : IAbstractTabficManager { }
public interface IThirdCustomData06Manager : IAbstractTabficManager { }
public interface IThirdCustomData07Manager : IAbstractTabficManager { }
public interface IThirdCustomData08Manager : IAbstractTabficManager { }
public interface IThirdCustomData09Manager : IAbstractTabficManager { }
public interface IThirdCustomData10Manager : IAbstractTabficManager { }
