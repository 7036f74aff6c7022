/*
 * Records the real time at startup and survives scene loads. An app pause clears isLoadingChek so
 * the main screen skips logging load time, and that screen destroys this object afterwards.
 */
using UnityEngine;

public class Timechk : MonoBehaviour
{
    public static Timechk instance;

    public float LogoTime;
    public bool isLoadingChek = true;

	private void Awake ()
    {
        DontDestroyOnLoad(this);
        instance = this;
	}
	
	void Start ()
    {
        LogoTime = Time.realtimeSinceStartup;
	}

    void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus)
        {
            isLoadingChek = false;
            Debug.Log("TimeChk_Pause");
        }
    }

    public void Destroy()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
