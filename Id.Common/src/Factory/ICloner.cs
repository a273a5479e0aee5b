namespace Id.Common.Factory;

/// <summary>
/// Makes a copy of an object.
/// </summary>
public interface ICloner<T>
{
    T CreateObject(T src);
}
