using UnityEngine;

/// <summary>
/// More games connector.
/// </summary>
public class MoreGamesConnector : MonoBehaviour
{
    public string identifier;

    void Awake()
    {
        MoreAppsOverall.connector = this;
    }

    /// <summary>
	/// Gets the language.
	/// </summary>
	/// <returns>The language.</returns>
	public virtual string GetLanguage()
	{
		identifier = "en";
		return identifier;
	}
}
