/*
 * Maps third-party codes to external codes in both directions, using two dictionaries that Add
 * fills together. Keys compare ordinally and are case-sensitive.
 */
namespace CalreRex.Data.Entities.Manager.Entities;

public class ThirdCodeMap
{
    private IDictionary<string, string> thirdCodeToExternal;
    private IDictionary<string, string> externalToThirdCode;

    public ThirdCodeMap()
    {
        this.thirdCodeToExternal = new Dictionary<string, string>();
        this.externalToThirdCode = new Dictionary<string, string>();
    }

    /// <summary>
    /// The indexer replaces an existing entry without throwing. If a code is added again with a new
    /// external, the old external still maps back to that code.
    /// </summary>
    public void Add(string tiersCode, string external)
    {
        this.thirdCodeToExternal[tiersCode] = external;
        this.externalToThirdCode[external] = tiersCode;
    }

    /// <summary>
    /// A code that was never added raises KeyNotFoundException, and a null code raises
    /// ArgumentNullException.
    /// </summary>
    public string GetExternal(string code)
    {
        return this.thirdCodeToExternal[code];
    }

    public string GetCode(string external)
    {
        return this.externalToThirdCode[external];
    }
}
