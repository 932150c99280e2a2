/*
 * Drives a car on four wheel colliders from on-screen pedals and a gear lever, which are found by
 * name and hit with raycasts from the camera named "hcamera". The editor reads the mouse and other
 * platforms read touches. Start looks up the controls and starts a looping idle sound, and
 * isGameStarted must be called with true before Update does anything. Each frame Update turns
 * input into the apply_gas or apply_brakes latch and flips the gear, then converts the latch into
 * power or brake. It writes steer, motor and brake values to the colliders and spins the visual
 * wheels. Pause and SetGameOverWithCrash stop this work.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
    public Transform[] frontwheels;
    public Transform[] rearwheels;
    /// <summary>
    /// Indices 0 to 3 must each carry a WheelCollider. Colliders 0 and 1 are steered and get drive
    /// only in four-wheel mode, while 2 and 3 always get motor torque.
    /// </summary>
    public Transform[] wheels;
    /// <summary>
    /// Entries 0 and 1 are turned to the steer angles of colliders 0 and 1, and tyre entries 0 to 3
    /// are spun by the rpm of the matching collider.
    /// </summary>
    public Transform[] frdisks;
    public Transform[] tyre;
    public Transform[] handle;
    private GameObject car;

    /// <summary>
    /// Applied in Start and again at the top of every active frame, so the braking centre below
    /// lasts only for frames in which the brake latch is set.
    /// </summary>
    public Vector3 Center_of_Mass;
    public Vector3 Center_of_Mass_Break;

    public float enginePower = 30.0f;
    public float maxSteer = 30.0f;
    public float divider = 30.0f;
    public float power = 0.0f;
    public float brake = 0.0f;
    /// <summary>
    /// This class only reads steer, and only when the "steering" preference is 0.
    /// </summary>
    public float steer = 0.0f;
    public bool isForwardGear;
    private int keypressed;
    public GameObject gas;
    public GameObject breakpad;
    public GameObject gear;
    public GameObject gear_base;
    private Camera hcamera;
    bool front, back;
    /// <summary>
    /// These latches persist across frames: a press sets one and clears the other, and only a
    /// release over Gas or Break clears both.
    /// </summary>
    bool apply_gas, apply_brakes;
    private string gearstring = "Forward";
    private bool isPaused;
    private bool isCollisionEnable = true;
    private string previousCollider = string.Empty;
    private bool animat;
    private CarController carscript;

   Vector3 v3StartRot;
    Vector2 v2Axis;
    float fStartAngle;
    private bool flag;
    Vector2 lastMousePosition;
    public float totalRotation;
    private bool reachedMaxRotation;
    private bool isMouseUp;
    private RuntimePlatform platform;
    private RaycastHit hitt;

    public int i;
    public GameObject lights;
    public GameObject light1;
    public GameObject light2;
    private RaycastHit hit;
    private RaycastHit hit2;
    private Ray ray;
    private bool isGameOver;

    private WheelHit whit;
	
	void Start(){

        // isCollisionEnable is set back to true once more than 0.5 seconds have passed since this
        // time.
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		isForwardGear = true;
        apply_gas = false;
        apply_brakes = false;
        platform = Application.platform;
        carscript = GetComponent<CarController>();
        flag = false;
        isGameStart = false;
		// GameObject.Find returns only active objects, so these controls must be active when Start
		// runs; isGameStarted(false) can hide them later because the references are already
		// stored.
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("Gearlevel");
		gear_base = GameObject.Find("Gear_Base");
		breakpad.transform.localScale = new Vector3(7.5f, 7.5f, 7f);
		gas.transform.localScale = new Vector3(4,4,4);
		
       
		// If several cameras share the name, the last one wins; if none does, hcamera stays null
		// and Update cannot build its rays.
		foreach (Camera cam in Camera.allCameras){
				if(cam.name == "hcamera"){
					hcamera = cam;
				}
		}
        
        // These overwrite any inspector values for divider and enginePower.
        divider = 18.0f;
        enginePower = 65.0f;
        // A stored value of 1 adds drive to the front colliders; anything else, including a
        // missing key, gives rear drive only.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;


        sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
        handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));

        // A new AudioSource is added on every Start, and it begins looping the idle clip after a 2
        // second delay.
        carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.volume = 1f;
        carIdle_audio.loop =true;
        carIdle_audio.PlayDelayed(2f);
	}

    /// <summary>
    /// Update does nothing until this is called with true; the same flag also shows or hides the
    /// four pedal and gear objects.
    /// </summary>
    public void isGameStarted(bool started)
    {

        isGameStart = started;
        gas.SetActive(started);
        breakpad.SetActive(started);
        gear.SetActive(started);
        gear_base.SetActive(started);
    }

    public bool isFourWheelDrive;
    private bool isGameStart=false;
   	
	void Update () {

        if (!isPaused && !isGameOver && isGameStart)
        {

            // The ray starts from the mouse and is replaced by the first touch when one exists;
            // each input branch below rebuilds it anyway.
            ray = hcamera.ScreenPointToRay(Input.mousePosition);

            if (Input.touchCount > 0)
            {
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
            }

            
            GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
            // Both pedals are drawn upright and power and brake are zeroed every frame, so only
            // the latches carry state from one frame to the next.
            gas.transform.localRotation = Quaternion.Euler(90, 180, 0);
            breakpad.transform.localRotation = Quaternion.Euler(90, 180, 0);
            power = 0.0f;
            brake = 0.0f;

            if (Input.touchCount == 0)
            {
                // With no touch on the phone platforms, both pedals are released.
                if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
                {
                    power = 0.0f;
                    brake = 0.0f;
                    apply_brakes = false;
                    apply_gas = false;
                }
            }

            touchDown = false;
            // In the editor, gas needs the button held over the Gas collider on that frame, while
            // brake and gear react only to the press-down frame.
            if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
            {
                ray = hcamera.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray, out hit))
                {
                    if (Input.GetMouseButton(0) && hit.collider.gameObject.name == "Gas")
                    {
                        apply_gas = true;
                        apply_brakes = false;
                    }


                    if (Input.GetMouseButtonDown(0))
                    {

                        if (hit.collider.gameObject.name == "Break")
                        {
                            apply_brakes = true;
                            apply_gas = false;
                        }

                        if (hit.collider.gameObject.name == "Gearlevel")
                        {

                            // The animation is chosen from the gear before it flips, so a click in
                            // forward gear plays GearDownAnimation and leaves the car in reverse.
                            if (isForwardGear)
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
                            }

                            isForwardGear = !isForwardGear;

                        }

                    }

                    if (Input.GetMouseButtonUp(0))
                    {

                       
                        
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break")
                            {
                                
                                power = 0.0f;
                                brake = 0.0f;
                                apply_brakes = false;
                                apply_gas = false;

                            }
                        }
                    }
                }

                if (touchDown)
                {

                    // The pitch climbs 0.01 per frame while it is at or below 1.4, so it tops out
                    // near 1.41. It then falls 0.02 per frame while above 1.0, ending near 0.99.
                    if (carIdle_audio.pitch <= 1.4f)
                    {

                        carIdle_audio.pitch += 0.01f;
                    }

                }
                else if (!touchDown)
                {

                    if (carIdle_audio.pitch > 1.0f)
                    {
                        carIdle_audio.pitch -= 0.02f;
                    }

                    else if (carIdle_audio.pitch < 0.0f)
                    {
                        carIdle_audio.pitch = 0f;
                    }

                }
            }
            else
            {

                // Every touch is raycast: Began over Gas, Break or Gearlevel latches or toggles,
                // and Ended over Gas or Break releases. The brake also drives the lights object,
                // and the loop stops early once the game is over.
                for (int i = 0, count = Input.touchCount; i < count && !isGameOver; i++)
                {

                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (touch.phase == TouchPhase.Began)
                        {

                            if (hit.collider.gameObject.name == "Gas")
                            {
                                apply_gas = true;
                                apply_brakes = false;
                            }

                            if (hit.collider.gameObject.name == "Break")
                            {
                                apply_brakes = true;
                                apply_gas = false;
                                lights.SetActive(true);
                            }
                            if (hit.collider.gameObject.name == "Gearlevel")
                            {
                                if (isForwardGear)
                                {
                                    hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
                                }
                                else
                                {
                                    hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
                                }

                                isForwardGear = !isForwardGear;

                            }

                        }

                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break")
                            {
                                lights.SetActive(false);
                                power = 0.0f;
                                brake = 0.0f;
                                apply_brakes = false;
                                apply_gas = false;
                            }

                        }

                    }
                }

                touchDown = false;

                // A second pass marks touchDown if any current touch, in any phase, lies over Gas,
                // and it stops at the first one found.
                for (int i = 0, count = Input.touchCount; i < count && !isGameOver; i++)
                {

                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {


                        if (hit.collider.gameObject.name == "Gas")
                        {
                            touchDown = true;
                            break;
                        }
                    }
                }

                // While gas is held, the gas latch is asserted again each frame until the pitch
                // cap is passed. After release, the gas latch is cleared here only while the pitch
                // is still at or above 1.
                if (carIdle_audio.isPlaying && touchDown)
                {

                    if (carIdle_audio.pitch <= 1.4f)
                    {
                        carIdle_audio.pitch += 0.01f;
                        apply_gas = true;
                        apply_brakes = false;


                    }

                }
                else if (carIdle_audio.isPlaying && !touchDown)
                {

                    if (carIdle_audio.pitch >= 1f)
                    {
                        carIdle_audio.pitch -= 0.02f;
                        power = 0f;
                        brake = 0;
                        apply_gas = false;
                    }

                }
            }





              // Gas wins over brakes when both are somehow set: the pedal tilts to 65 degrees,
              // giving power 0.6 in forward gear or -0.6 in reverse.
              if (apply_gas)
              {
                
                gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
                if (isForwardGear)
                {
                    power = 0.6f;
                }
                else
                {
                    power = -0.6f;
                }
                
              }
              else if (apply_brakes)
              {

                // Braking also moves the centre of mass for this frame; brake torque is mass times
                // 0.09, so a 1000 kg body gives 90.
                breakpad.transform.localRotation = Quaternion.Euler(65, 180, 0);
                GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
                 brake = GetComponent<Rigidbody>().mass * .09f;
             }




            // For example, 0.6 × 65 gives 39 motor torque per driven wheel.
            power *= enginePower;
            if (PlayerPrefs.GetInt("steering") == 0)
            {
                GetCollider(0).steerAngle = steer;
                GetCollider(1).steerAngle = steer;
            }
            else
            {
                // Tilt steering uses the device's x acceleration in g; a reading of 0.5 gives 10
                // degrees, and a full tilt of about ±1 gives ±20.
                GetCollider(0).steerAngle = (Input.acceleration.x)*20;
                GetCollider(1).steerAngle = (Input.acceleration.x) * 20;
            }
            

            // Braking zeroes motor torque so no wheel pushes against the brakes.
            if (brake > 0)
            {

                GetCollider(0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;
                GetCollider(0).motorTorque = 0.0f;
                GetCollider(1).motorTorque = 0.0f;
                GetCollider(2).motorTorque = 0.0f;
                GetCollider(3).motorTorque = 0.0f;


            }
            else
            {
                // WheelCollider keeps the brakeTorque it was last given, so it has to be zeroed
                // here or a past brake would keep holding. Without four-wheel drive, the front
                // colliders keep their last motorTorque, which is zero after any brake frame or
                // Pause.
                GetCollider(0).brakeTorque = 0;
                GetCollider(1).brakeTorque = 0;
                GetCollider(2).brakeTorque = 0;
                GetCollider(3).brakeTorque = 0;
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power;

                if (isFourWheelDrive)
                {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                }
            }

            frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
            frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);

            // rpm × 6 converts revolutions per minute to degrees per second (360 / 60), so 100 rpm
            // spins a tyre 600 degrees each second.
            tyre[0].Rotate(GetCollider(0).rpm * 6.0f * Time.deltaTime, 0, 0);
            tyre[1].Rotate(GetCollider(1).rpm * 6.0f * Time.deltaTime, 0, 0);
            tyre[2].Rotate(GetCollider(2).rpm * 6.0f * Time.deltaTime, 0, 0);
            tyre[3].Rotate(GetCollider(3).rpm * 6.0f * Time.deltaTime, 0, 0);
            if (Time.timeSinceLevelLoad - timeToCollide > .5f && !isCollisionEnable)
            {
                isCollisionEnable = true;
            }

        }
	}

    public AudioSource carIdle_audio;
    public AudioClip sound_carIdle;


    public AudioClip crashsound;
    /// <summary>
    /// Only the idle source is stopped; the crash clip field is not played by this method.
    /// </summary>
    public void stopAllSounds()
    {
        carIdle_audio.Stop();

    }


    float timeToCollide;

    private Texture2D handleTexture;

    public GameObject tank;


    /// <summary>
    /// Looks up the component on every call, so each wheels entry 0 to 3 needs a WheelCollider or
    /// callers fail.
    /// </summary>
    WheelCollider GetCollider(int n)
    {
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }
    /// <summary>
    /// Holds the car with mass × 0.9 on all wheels, ten times the driving brake factor, and cuts
    /// drive.
    /// </summary>
    private void Pause(bool val)
    {

        // Update skips all collider writes while paused, so the torques set here stay in force
        // until the first unpaused frame overwrites them.
        isPaused = val;

        power = 0.0f;
        brake = 0.0f;
        apply_brakes = false;
        apply_gas = false;

        GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass * .9f;
        GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass * .9f;
        GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass * .9f;
        GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass * .9f;
        GetCollider(0).motorTorque = 0.0f;
        GetCollider(1).motorTorque = 0.0f;
        GetCollider(2).motorTorque = 0.0f;
        GetCollider(3).motorTorque = 0.0f;

    }
    private void SetGameOverWithCrash(bool val)
    {

        // When true, Update's whole control block is skipped and the touch loops stop; collider
        // torques keep their last values.
        isGameOver = val;
    }

    //Key check

     private bool isTouchDown()
     {

         // Only the first touch's phase is checked; with no touches this returns false. The same
         // holds for the two checks below.
         if (Input.touchCount > 0)
         {

             if (Input.GetTouch(0).phase == TouchPhase.Began)
             {

                 return true;
             }
         }
         return false;

     }

     private bool isTouchMoved()
     {

         if (Input.touchCount > 0)
         {
             if (Input.GetTouch(0).phase == TouchPhase.Moved)
             {
                 return true;
             }
         }
         return false;

     }


     private bool isTouchEnded()
     {

         if (Input.touchCount > 0)
         {

             if (Input.GetTouch(0).phase == TouchPhase.Ended)
             {

                 return true;
             }
         }
         return false;

     }
    

    /// <summary>
    /// Recomputed during every active frame before it is read.
    /// </summary>
    private bool touchDown;


}
