using UnityEngine;

public class Data : ScriptableObject
{
    private static Data _Instance;

    public static Data Instance
    {
        get
        {
            _Instance = LoadScriptableObject<Data>("Data");
            return _Instance;
        }
    }

    #region Load

    public static T LoadScriptableObject<T>(string path) where T : ScriptableObject
    {
        var className = typeof(T);

        T _loadedSo = Resources.Load<T>(path + "/" + className);

        return _loadedSo;
    }
    #endregion
}
