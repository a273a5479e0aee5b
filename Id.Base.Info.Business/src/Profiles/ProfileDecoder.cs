namespace Id.Base.Info.Business.Profiles;

/// <summary>
/// Décodage d'un profil stocké sous forme de lignes "CLE=valeur".
/// </summary>
/// <typeparam name="T">Type du profil.</typeparam>
public abstract class ProfileDecoder<T> where T : new()
{
    /// <summary>
    /// Association entre clé et méthode, renseignée par chaque décodeur.
    /// </summary>
    protected IDictionary<string, Action<T, string>> ParameterToMember { get; set; }

    /// <summary>
    /// Décode le détail d'un profil. Les lignes sans "=" et les clés inconnues sont ignorées.
    /// </summary>
    /// <param name="detail">Détail du profil.</param>
    /// <returns>Le profil décodé.</returns>
    public T Decode(string detail)
    {
        var profile = new T();
        if (string.IsNullOrEmpty(detail))
        {
            return profile;
        }

        foreach (var line in detail.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            int index = line.IndexOf('=');
            if (index > 0 && ParameterToMember.TryGetValue(line[..index].Trim(), out var action))
            {
                action(profile, line[(index + 1)..]);
            }
        }

        return profile;
    }
}
