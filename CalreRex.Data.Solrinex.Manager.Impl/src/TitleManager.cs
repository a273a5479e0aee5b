/*
 * Binds AbstractTabficManager to the CIVILE code and adds no behaviour of its own.
 */
using BriroDor;
using BriroDor.Base;
using CalreRex.Data.Solrinex.Model;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class TitleManager : AbstractTabficManager, ITitleManager
{  
    public TitleManager() : base("CIVILE") { }
}
