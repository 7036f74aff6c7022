// Stand-in for the IGAWorks SDK manager: the calls are logged.
using UnityEngine;

public class IGAWorks_Manager
{
    public static IGAWorks_Manager instance = new IGAWorks_Manager();

    public void SetNotificationIcon(bool on)
    {
        Debug.Log("IGAWorks_Manager.SetNotificationIcon(" + on + ")");
    }
}
