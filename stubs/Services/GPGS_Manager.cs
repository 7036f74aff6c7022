// Stand-in for Google Play Games: a local player, logged leaderboard and achievement reports, and a cloud save kept in a local file.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Spinner shown while a saved game loads (the plugin's UI); nothing to show here.
public enum LoadingType
{
    Circle
}

public class GPGS_Manager
{
    public enum SaveGameType
    {
        Save,
        Load
    }

    public static GPGS_Manager Instance = new GPGS_Manager();

    public List<KeyValuePair<string, int>> ReportedScores = new List<KeyValuePair<string, int>>();
    public List<string> ReportedProgress = new List<string>();

    public void LoginGPGS()
    {
        // Written as SecurityPlayerPrefs.SetInt("Login", 1) writes it.
        PlayerPrefs.SetString("Login", "1");
        Debug.Log("GPGS_Manager.LoginGPGS: signed in as the local player");
    }

    public void ReportScore(string leaderboardId, int score)
    {
        ReportedScores.Add(new KeyValuePair<string, int>(leaderboardId, score));
        Debug.Log("GPGS_Manager.ReportScore(" + leaderboardId + ", " + score + ")");
    }

    public void ReportProgress(string achievementId, float progress)
    {
        ReportedProgress.Add(achievementId);
        Debug.Log("GPGS_Manager.ReportProgress(" + achievementId + ", " + progress + ")");
    }

    // Save copies every saved key to the cloud file; Load copies it back and reloads them.
    public void OpenSavedGame(string filename, SaveGameType type, bool flag, LoadingType loadingType)
    {
        string cloud = Path.Combine(Application.persistentDataPath, "cloud_" + filename + ".json");
        if (type == SaveGameType.Save)
        {
            PlayerPrefs.Save();
            File.Copy(PlayerPrefs.FilePath, cloud, true);
            Debug.Log("GPGS_Manager.OpenSavedGame: saved " + filename);
        }
        else if (File.Exists(cloud))
        {
            File.Copy(cloud, PlayerPrefs.FilePath, true);
            // Setting the save folder again makes PlayerPrefs read its file anew.
            Application.persistentDataPath = Application.persistentDataPath;
            Debug.Log("GPGS_Manager.OpenSavedGame: loaded " + filename);
        }
        else
        {
            Debug.Log("GPGS_Manager.OpenSavedGame: no saved game " + filename);
        }
    }
}
