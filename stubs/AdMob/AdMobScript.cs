// Stand-in for the ad service's script: it shows no ad, it only prints that one was asked for.
using UnityEngine;

public class AdMobScript : MonoBehaviour
{
    public static AdMobScript _instanse;

    void Awake()
    {
        _instanse = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowIntertitsal() => Debug.Log("ad: interstitial asked for, none shown");
}
