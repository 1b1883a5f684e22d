/*
 * Draws one on-screen button that calls a static Java method through Android interop to send a
 * test notification.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour 
{ 
     
    void OnGUI() 
    { 
     	if(GUI.Button(new Rect(5, 5, 300, 100), "Send Notification in 5 seconds"))
		{
			AndroidJavaObject notif = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
			notif.CallStatic("sendNotification", new object[]{"Test Name", "Test Title", "Test Label", 5 });
			notif.Dispose();
		}

    } 
}
