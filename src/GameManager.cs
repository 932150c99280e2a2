using UnityEngine;


public class GameManager{

	private static GameManager instance;

	private GameManager(){

		// The ad service calls back when a rewarded video has been watched to the end.
		ConsoliAds.Instance.onRewardedVideoCompleted += () => Rewardvideo = true;

	}

	/// <summary>
	/// Created on first access and shared afterwards, so its values live across scene loads.
	/// </summary>
	public static GameManager Instance{


		get{ 

			if(instance== null){

				instance = new GameManager();
			}

			return instance;
            
		}

	}

	// currentLevel is 1-based. Free mode opens the gameplay scene without setting it, so it starts at 1.
	public int currentLevel = 1;
	public int selectedMode;
	public bool IsFirstTime;
	public bool trackViewStatus;
	public bool gameFreeMode;
	public int beforevan;
	public int beforelife;
	public bool setProgress;
	public float timerTime;
	public float playerCurrentSpeed;
	public bool FuelEmpty;
	public bool pauseG;
	public bool winG;
	public bool overG;
	public bool activeLevels;
	public int sulphateCounter;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool Rewardvideo;
	public bool collideWithPort;
	public bool steeringStatus;
	public bool nextlevel;
	public bool helpEnable;

	/// <summary>
	/// Zooms a map pin in to scaleX by scaleY over zoomTime seconds and out again, on and on, after
	/// waiting delay seconds.
	/// </summary>
	public void ZoomInOutModifier(GameObject pin, float zoomTime, int scaleX, float delay, int scaleY)
	{
		iTween.ScaleTo(pin, iTween.Hash("x", scaleX, "y", scaleY, "easeType", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong, "time", zoomTime, "delay", delay));
	}
}
