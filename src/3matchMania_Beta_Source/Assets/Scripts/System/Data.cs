/*
 * Loads ScriptableObject assets from Resources, using a path built from a folder plus the type
 * name. The Instance getter reloads the Data asset every time it is read.
 */
using UnityEngine;

public class Data : ScriptableObject
{
    private static Data _Instance;

    public static Data Instance
    {
        get
        {
            // The load runs on every get. The cached field is overwritten each time and is never
            // checked first.
            _Instance = LoadScriptableObject<Data>("Data");
            return _Instance;
        }
    }

    #region Load

    public static T LoadScriptableObject<T>(string path) where T : ScriptableObject
    {
        // For T = Data and path "Data", this loads the Resources asset "Data/Data". It returns
        // null when no such asset exists.
        return Resources.Load<T>(path + "/" + typeof(T));
    }
    #endregion
}
