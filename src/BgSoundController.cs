/// <summary>  
/// Persistent background sound controller for Unity, all scenes will use 1  
/// AudioSource component reference for music clip, this script does not use  
/// an AudioSource rather requires a GameObject added to the scene which holds  
/// one. Making it easy to have several AudioSources in a Scene for different  
/// effects, but have your background music playback persist any scenes you link.  
/// </summary>  
  
using UnityEngine;  
  
/// <summary>  
/// This is a singleton function to prevent multiple copies laying around,  
/// as well as a persistent hook to the object and because it's attached to  
/// the script we don't have to use GetGameObject static calls anywhere, just  
/// reference our static instance an it is guaranteed to always be there due  
/// to DontDestroyOnLoad function.  
/// </summary>  
public class BgSoundController : MonoBehaviour  
{  
    public BgSoundController()  
    {  
    }

    //Our static instance used for easy call back usage  
    private static BgSoundController instance = null;

    //Our property access class  
    public static BgSoundController Instance
    {
        get { return instance; }
    }

    //Manages our instance calls, creates if not, removes doubles  
    void Awake()
    {
        //Check if our static instance already has an active reference  
        if (instance != null && instance != this)
        {   //Destroy the game object,this instance hook is no longer needed  
            //All controls will use existing reference.  
            Destroy(gameObject);
            return;
        }

        //Set static reference instance  
        instance = this;
        //Don't destroy this object when changing SCENES  
        //this is why we have static instance for other SCENES to  
        //access our only object reference.  
        DontDestroyOnLoad(gameObject);
    }

}
