/*
 * Asks Android to send a plain-text subject and body: shareText builds an ACTION_SEND intent
 * through the Java bridge and starts it from Unity's current activity.
 */
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Share : MonoBehaviour
{

    string subject = "Share Water Slide In Park Adventure";
    string body = "Share";

    public void shareText()
    {

        UnityEngine.AndroidJavaClass intentClass = new UnityEngine.AndroidJavaClass("android.content.Intent");
        UnityEngine.AndroidJavaObject intentObject = new UnityEngine.AndroidJavaObject("android.content.Intent");
        // Intent setters return the intent, hence Call<AndroidJavaObject>; the returned objects
        // are discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        UnityEngine.AndroidJavaClass unity = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityEngine.AndroidJavaObject currentActivity = unity.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
        // Relies on Android classes, so it only works in an Android build.
        currentActivity.Call("startActivity", intentObject);
    }




}
