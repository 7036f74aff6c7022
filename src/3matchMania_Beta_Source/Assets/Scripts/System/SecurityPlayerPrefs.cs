/*
 * Saves values in Unity PlayerPrefs, always as string entries. Scalars are saved through ToString
 * and arrays are joined with a separator. The getters parse them back with Convert. A missing key
 * gives 0, false, an empty array or the given default, but stored text that does not parse makes
 * Convert throw. The setters catch storage exceptions, log them and return false.
 */
using UnityEngine;
using System;
using System.Text;

public static class SecurityPlayerPrefs {

    /// <summary>
    /// Saved as a float array x|y|z under the key, using the same format and culture rules as
    /// SetFloatArray.
    /// </summary>
    public static bool SetVector3(string key, Vector3 vector) {

        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key) {

        float[] vectorAsFloatArray = GetFloatArray(key);

        // A missing key gives an empty array and so Vector3.zero. A stored array with fewer than
        // three parts also gives zero, and parts after the third are ignored.
        if (vectorAsFloatArray.Length < 3) {
            return Vector3.zero;
        }

        return new Vector3(vectorAsFloatArray[0], vectorAsFloatArray[1], vectorAsFloatArray[2]);
    }

    #region boolean methods

    /// <summary>
    /// Saves "True" or "False" from bool.ToString. GetBool reads it back with Convert.ToBoolean, so
    /// any other text under the key throws FormatException on read.
    /// </summary>
    static public bool SetBool(string key, bool value)
    {
        try
        {
            PlayerPrefs.SetString(key, value.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());
            return false;
        }
        return true;
    }

    /// <summary>
    /// A missing key gives false.
    /// </summary>
    static public bool GetBool(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string fetch = PlayerPrefs.GetString(key);

            return System.Convert.ToBoolean(fetch);
        }

        return false;
    }

    /// <summary>
    /// The default is used only when the key is absent. A present key whose text is not a bool
    /// still throws.
    /// </summary>
    static public bool GetBool(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBool(key);
        }

        return defaultValue;
    }

    /// <summary>
    /// For example, {true, false} is saved as "True|False". An empty array is refused with false
    /// and leaves any old value under the key in place.
    /// </summary>
    static public bool SetBoolArray(string key, params bool[] boolArray)
    {
        if (boolArray.Length == 0)
        {
            //do not store an empty array
            return false;
        }
        StringBuilder stringArray = new StringBuilder();
        // A separator goes after every element except the last, so the saved string has no
        // trailing '|'.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            stringArray.Append(boolArray[i]).Append("|");
        }
        stringArray.Append(boolArray[boolArray.Length - 1]);
        //save the converted string value to PlayerPref
        try
        {
            PlayerPrefs.SetString(key, stringArray.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());
            return false;
        }
        return true;
    }

    static public bool[] GetBoolArray(string key)
    {
        //check if the Player pref exists
        if (PlayerPrefs.HasKey(key))
        {
            // "|"[0] is the char '|'. An empty stored string splits into one empty part, and
            // Convert.ToBoolean("") throws FormatException.
            string[] fetch = PlayerPrefs.GetString(key).Split("|"[0]);
            bool[] result = new bool[fetch.Length];
            for (int i = 0; i < fetch.Length; i++)
            {
                result[i] = System.Convert.ToBoolean(fetch[i]);
            }
            return result;
        }
        return new bool[0];
    }

    /// <summary>
    /// When the key is absent, a filled array is built. defaultSize 0 gives an empty array, and a
    /// negative size throws OverflowException at allocation.
    /// </summary>
    static public bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }
        bool[] result = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    #endregion

    #region Int method

    /// <summary>
    /// The key holds a string entry, so it must be read back through GetInt here and not through
    /// PlayerPrefs.GetInt.
    /// </summary>
    static public bool SetInt(string key, int value)
    {
        //We are using the TrySetter to handle the situation where we cannot store the playerPref
        try
        {
            PlayerPrefs.SetString(key, value.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());

            return false;
        }
        return true;
    }

    static public int GetInt(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string fetch = PlayerPrefs.GetString(key);
            // Convert.ToInt32 parses with the current culture. Text outside the int range throws
            // OverflowException, and non-numeric text throws FormatException.
            return System.Convert.ToInt32(fetch);
        }
        return 0;
    }

    static public int GetInt(string key, int defaultValue)
    {

        if (PlayerPrefs.HasKey(key))
        {
            return GetInt(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// For example, {3, 0, 12} is saved as "3|0|12", and GetIntArray returns the same three values.
    /// </summary>
    static public bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            //do not store an empty array
            return false;
        }
        StringBuilder stringArray = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            stringArray.Append(intArray[i]).Append("|");
        }
        stringArray.Append(intArray[intArray.Length - 1]);
        //save the converted string value to PlayerPref
        try
        {
            PlayerPrefs.SetString(key, stringArray.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());
            return false;
        }
        return true;
    }

    static public int[] GetIntArray(string key)
    {
        //check if the Player pref exists
        if (PlayerPrefs.HasKey(key))
        {
            string[] fetch = PlayerPrefs.GetString(key).Split("|"[0]);
            int[] result = new int[fetch.Length];

            for (int i = 0; i < fetch.Length; i++)
            {
                result[i] = System.Convert.ToInt32(fetch[i]);
            }
            return result;
        }
        return new int[0];
    }

    static public int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        //check if the Player pref exists
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        int[] result = new int[defaultSize];

        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    #endregion

    #region Long method

    /// <summary>
    /// Saved as text with long.ToString. GetLong returns 0 when the key is missing.
    /// </summary>
    static public bool SetLong(string key, long value)
    {
        //We are using the TrySetter to handle the situation where we cannot store the playerPref
        try
        {
            PlayerPrefs.SetString(key, value.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());

            return false;
        }
        return true;
    }

    static public long GetLong(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string fetch = PlayerPrefs.GetString(key);
            return System.Convert.ToInt64(fetch);
        }
        return 0;
    }

    #endregion

    #region Float method

    static public bool SetFloat(string key, float value)
    {
        try
        {
            // float.ToString uses the current culture, and GetFloat parses with the current
            // culture too. A value therefore reads back under the same culture, while a change of
            // culture between save and load can make parsing fail or misread the decimal
            // separator.
            PlayerPrefs.SetString(key, value.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());

            return false;
        }
        return true;
    }

    static public float GetFloat(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string fetch = PlayerPrefs.GetString(key);
            return System.Convert.ToSingle(fetch);
        }
        return 0;
    }

    static public float GetFloat(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloat(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// For example, under a culture whose decimal separator is '.', {1.5, 0, -2} is saved as
    /// "1.5|0|-2".
    /// </summary>
    static public bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            //do not store an empty array
            return false;
        }
        StringBuilder stringArray = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            stringArray.Append(floatArray[i]).Append("|");
        }
        stringArray.Append(floatArray[floatArray.Length - 1]);
        //save the converted string value to PlayerPref
        try
        {
            PlayerPrefs.SetString(key, stringArray.ToString());
        }
        catch (Exception x)
        {
            Debug.Log(x.ToString());
            return false;
        }
        return true;
    }

    static public float[] GetFloatArray(string key)
    {
        //check if the Player pref exists
        if (PlayerPrefs.HasKey(key))
        {
            // Each part is parsed with Convert.ToSingle under the current culture, so parts
            // written under another culture can throw.
            string[] fetch = PlayerPrefs.GetString(key).Split("|"[0]);
            float[] result = new float[fetch.Length];
            for (int i = 0; i < fetch.Length; i++)
            {
                result[i] = System.Convert.ToSingle(fetch[i]);
            }
            return result;
        }
        return new float[0];
    }

    static public float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        float[] result = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    #endregion

    #region string methods

    /// <summary>
    /// Elements are joined with the given separator. An element that itself contains the separator
    /// reads back as extra elements: {"a|b", "c"} joined on '|' returns three parts.
    /// </summary>
    static public bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            //do not store an empty array
            return false;
        }

        try
        {
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses '\n' as the separator and returns the same success flag as the overload above.
    /// </summary>
    static public bool SetStringArray(string key, params string[] stringArray)
    {
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }
        return true;
    }

    static public string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string valueString = PlayerPrefs.GetString(key);
            // An empty stored string reads back as one empty element, not as an empty array.
            return valueString.Split(separator);
        }
        return new string[0];
    }

    static public string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string valueString = PlayerPrefs.GetString(key);
            return valueString.Split('\n');
        }
        return new string[0];
    }

    /// <summary>
    /// When the key is absent, an array of defaultSize copies of defaultValue is returned. When the
    /// key is present, the stored text is split on the separator and defaultSize is ignored.
    /// </summary>
    static public string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string valueString = PlayerPrefs.GetString(key);
            return valueString.Split(separator);
        }
        string[] result = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    static public string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
    #endregion
}
