/*
 * Drives a wheel-collider vehicle from shared static input values, and draws its touch controls
 * and end-of-level dialogs with immediate-mode GUI. Start loads textures, sounds and styles from
 * Resources and lays out button rectangles on an 800 by 480 design grid scaled to the screen. Each
 * Update sets torque from the pause flag, derives engine RPM from the front wheels and current
 * gear ratio, picks a gear, applies throttle, steering and brake, and keeps one touch tracker per
 * finger id. OnGUI goes through showgui, which reads isPaused, isCrashed, levelCompleted and
 * timeOver to choose the play controls or a dialog, and sets gmstate, which Update reads back.
 */
using UnityEngine;
using System.Collections;
using System;
using TouchTracker = dumperTouchTracker;
using dumperscript = PlayerCar_Script;
[Serializable]
public class PlayerCar_Script: MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public Texture Starttexture;
    public Texture buttontexture;
    public GUIStyle labels;
    public AudioClip horn;
    public Texture ForwardButtonNormalText;
    public Texture ForwardButtonActiveText;
    public Texture2D TitleTexture;
    public Texture2D warningtexture;
    public Texture2D levelfailedtxture;
    public Texture2D LevelPausedTexture;
    public Texture ParkingToggleBtn;
    public Texture ReverseToggleBtn;
    public GUIStyle CameraButtonStyle;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle PausedButtonStyle;
    public GUIStyle ResumeButtonStyle;
    public Texture BrakeButtonNormalText;
    public Texture BrakeButtonActiveText;
    [NonSerialized]
    public static bool ForwardButtonPressed;
    [NonSerialized]
    public static bool BackwardButtonPressed;
    [NonSerialized]
    public static bool CameraViewChanged;
    [NonSerialized]
    public static bool BrakeButtonPressed;
    public bool levelCompleted = false;
    [NonSerialized]
    public static bool isCrashed;
    public bool timeOver = false;
    [NonSerialized]
    public static Rect btnForwardRect;
    [NonSerialized]
    public static Rect btnForwardRect1;
    [NonSerialized]
    public static Rect btnBackwardRect;
    [NonSerialized]
    public static Rect tglbtnParkingRect;
    [NonSerialized]
    public static Rect btnBrakeRect;
    [NonSerialized]
    public static Rect btnBrakeRect1;
    Rect GroupRect;
    Rect CameraRect;
    Rect pauseRect;
    Rect DialogBoxRect;
    /// <summary>
    /// Indexed by CurrentGear in Update and scanned by ShiftGears, so it needs at least one entry.
    /// Each entry divides EngineTorque, so a zero ratio gives an infinite motor torque.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear = 0;
    public int score;
    public bool isDeathAds = true;
    public bool ischartboostAds = true;
    [NonSerialized]
    public static bool isParkingGear = true;
    [NonSerialized]
    public static bool crashed = true;
    [NonSerialized]
    public static bool TrailerParked;
    [NonSerialized]
    public static bool cemracollision;
    [NonSerialized]
    public static bool cemratuch = true;
    /// <summary>
    /// trackers keeps the live trackers for iteration, and trackerLookup maps a fingerId to its
    /// tracker. EndTracking stores null under the id rather than removing it, so a later touch with
    /// that id looks up null and starts a new tracker.
    /// </summary>
    public ArrayList trackers = new ArrayList();
    public Hashtable trackerLookup = new Hashtable();
    public bool Isresume;
    public float EngineTorque = 50;
    public float MaxEngineRPM = 300;
    public float MinEngineRPM = 100;
    [NonSerialized]
    public static float throttleValue;
    [NonSerialized]
    public static float brakeValue;
    float EngineRPM;
    public GUISkin mainskin;
    bool doWindow0 = false;
    public GUIStyle style;
    eCameraAngles cameraCurrentView = eCameraAngles.steeringview;
    egamestate gmstate = egamestate.play;
    [NonSerialized]
    public static float xAxis;
    public AudioSource aud;
    public AudioClip diconnectbodysounds;
    public AudioClip enginstartsound;
    public AudioClip Idlesound;
    [NonSerialized]
    public static bool isPaused;
    public bool isAdCalled;
    public bool issleepede;
    bool isleadAds = true;
    public bool isMenuAds = true;
    public int w;
    public int h;
    public int startTime;
    public int Etimer;
    public int timer;
    /// <summary>
    /// The whole second of Time.time in which the crash dialog may appear; set once per crash while
    /// timenoted is false.
    /// </summary>
    [NonSerialized]
    public static int time1;
    public bool timenoted;
    /// <summary>
    /// Score base: the stored score is this minus the frozen startTime.
    /// </summary>
    public double timeDuration = 160;
    public ConfigurableJoint myJoint;
    public dumperTouchTracker playerab;
    public trialerscript triller;
    public dumperscript player;
    public int brake = 500;
    public virtual void  Awake()
    {
        // Only a first value; showgui overwrites startTime on every GUI pass while play is
        // running.
        startTime = (int)Time.time;
    }
    public virtual void  Start()
    {
        // GameObject.Find returns null when no object has this name, and GetComponent on that null
        // reference then throws.
        triller = (trialerscript)GameObject.Find("sattelzugauflieger_tieflader").GetComponent(typeof(trialerscript));
        // The crash dialog sets timeScale to 0, so time is restarted here when the scene starts.
        Time.timeScale = 1;
        w = Screen.width;
        h = Screen.height;
        // Static fields outlive a scene reload, so the flag is cleared on each start.
        TrailerParked = false;
        // Lowers the centre of mass, which makes the body harder to roll over.
        rigidbody.centerOfMass = new Vector3(0, -0.5f, 0);
        // The normal and active accelerator textures are the same asset, so the pressed state
        // shows only through the smaller rectangle.
        ForwardButtonNormalText = (Texture)Resources.Load("accelerator");
        ForwardButtonActiveText = (Texture)Resources.Load("accelerator");
        ParkingToggleBtn = (Texture)Resources.Load("parking");
        ReverseToggleBtn = (Texture)Resources.Load("reverse");
        BrakeButtonNormalText = (Texture)Resources.Load("brake");
        BrakeButtonActiveText = (Texture)Resources.Load("brake");
        TitleTexture = (Texture2D)Resources.Load("level-cmplted-frame");
        warningtexture = (Texture2D)Resources.Load("warning");
        levelfailedtxture = (Texture2D)Resources.Load("failed-frame");
        buttontexture = (Texture)Resources.Load("button");
        // These GUIStyle objects come from the Inspector and are changed in place, so each style
        // field must already hold an object.
        CameraButtonStyle.normal.background = (Texture2D)Resources.Load("camera");
        CameraButtonStyle.hover.background = (Texture2D)Resources.Load("camera");
        CameraButtonStyle.active.background = (Texture2D)Resources.Load("camera");
        diconnectbodysounds = (AudioClip)Resources.Load("Glass_Break-sound-958181291");
        enginstartsound = (AudioClip)Resources.Load("startsound");
        Idlesound = (AudioClip)Resources.Load("EngineIdle");
        LevelPausedTexture = (Texture2D)Resources.Load("pause-menu-frame");
        RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
        RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-on");
        RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-on");
        LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
        LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-on");
        LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-on");
        NextButtonStyle.normal.background = (Texture2D)Resources.Load("next-btn-off");
        NextButtonStyle.hover.background = (Texture2D)Resources.Load("next-btn-on");
        NextButtonStyle.active.background = (Texture2D)Resources.Load("next-btn-on");
        PausedButtonStyle.normal.background = (Texture2D)Resources.Load("pause");
        PausedButtonStyle.hover.background = (Texture2D)Resources.Load("pause");
        PausedButtonStyle.active.background = (Texture2D)Resources.Load("pause");
        ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resume-btn-off");
        ResumeButtonStyle.hover.background = (Texture2D)Resources.Load("resume-btn-on");
        ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resume-btn-on");
        // Each value is in 800 by 480 design units; on a 1600 by 960 screen GetWidth(735) is 1470
        // and GetHeight(335) is 670.
        btnForwardRect = new Rect(GetWidth(735), GetHeight(335), GetWidth(50), GetHeight(139));
        btnForwardRect1 = new Rect(GetWidth(735), GetHeight(350), GetWidth(50), GetHeight(125));
        btnBackwardRect = new Rect(GetWidth(180), GetHeight(40), GetWidth(150), GetHeight(69));
        tglbtnParkingRect = new Rect(GetWidth(690), GetHeight(180), GetWidth(130), GetHeight(130));
        btnBrakeRect = new Rect(GetWidth(655), GetHeight(405), GetWidth(70), GetHeight(69));
        btnBrakeRect1 = new Rect(GetWidth(655), GetHeight(415), GetWidth(70), GetHeight(59));
        GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
        // Unlike the other rectangles this uses raw pixels offset from the screen centre, without
        // grid scaling.
        DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
        CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        // Same rectangle as CameraRect, so the pause button sits where the camera button would.
        pauseRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
        CameraViewChanged = false;
        cameraCurrentView = eCameraAngles.Normal;
        labels.normal.textColor = Color.yellow;
        // Font size follows screen width: 36 on an 800-wide screen, 72 on a 1600-wide one.
        labels.fontSize = GetWidth(36);
        labels.font = (Font)Resources.Load("28 Days Later_0");
        myJoint = (ConfigurableJoint)this.GetComponent("ConfigurableJoint");
        // The start sound plays once; the idle clip then replaces the source clip and starts after
        // 2 seconds.
        audio.PlayOneShot(enginstartsound);
        audio.clip = Idlesound;
        audio.PlayDelayed(2);
    }
    public virtual void  Update()
    {
        // While paused the engine gives no torque; in play EngineTorque is 40, whatever value is
        // set in the Inspector. A crash or a completed level keeps the non-play state that showgui
        // sets, so the controls stay hidden under its dialog.
        if(isPaused)
        {
            gmstate = egamestate.nonplay;
            ((tuchsteering)GetComponent(typeof(tuchsteering))).enabled = false;
            EngineTorque = 0;
        }
        else
        {
            EngineTorque = 40;
            if(isCrashed == false && levelCompleted == false)
                gmstate = egamestate.play;
            ((tuchsteering)GetComponent(typeof(tuchsteering))).enabled = true;
        }
        GameConstants.PlayerCarSpeed = rigidbody.velocity.magnitude;
        // Drag grows with speed: at 25 units per second it is 0.1.
        rigidbody.drag = rigidbody.velocity.magnitude / 250;
        // The expression runs as ((left + right) / 2) * ratio; wheels at 100 and 120 rpm in a gear
        // of ratio 2 give 220.
        EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        // Gear selection uses the RPM just computed, and the torque lines below use the gear it
        // may have changed.
        ShiftGears();
        // Pitch runs from 1 at idle to a cap of 2; EngineRPM 150 against MaxEngineRPM 300 gives
        // 1.5. Abs keeps reversing wheels from lowering it.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
        if(audio.pitch > 2.0f)
            audio.pitch = 2.0f;
        // Torque is divided by the ratio, so a larger ratio gives less torque: 40 / 2 * 1 gives
        // 20. Only the front wheels are driven, steered and braked here.
        FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttleValue;
        FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttleValue;
        FrontLeftWheel.steerAngle = 10 * xAxis;
        FrontRightWheel.steerAngle = 10 * xAxis;
        FrontLeftWheel.brakeTorque = brakeValue;
        FrontRightWheel.brakeTorque = brakeValue;
        // Clean runs on every tracker before this frame's touches are matched; a tracker whose
        // isDirty is still false afterwards counts as a lifted finger.
        foreach (TouchTracker each in trackers)
        {
            each.Clean();
        }
        for (int i = 0; i < Input.touches.Length; i++)
        {
            // The Hashtable indexer gives null for an unknown fingerId, and casting that null is
            // allowed, so the else branch starts a new tracker.
            TouchTracker tracker = (TouchTracker)trackerLookup[Input.touches[i].fingerId];
            if (tracker != null)
                tracker.Update(Input.touches[i]);
            else
                BeginTracking(Input.touches[i]);
        }
        // Ended trackers are gathered first because removing from an ArrayList during its foreach
        // would throw InvalidOperationException.
        ArrayList trackersToDelete = new ArrayList();
        foreach (TouchTracker tracker in trackers)
        {
            if (!tracker.isDirty)
                trackersToDelete.Add(tracker);
        }
        foreach (TouchTracker tracker in trackersToDelete)
        {
            EndTracking(tracker);
        }
    }
    public virtual void  OnCollisionEnter ( Collision collision  )
    {
        ContactPoint[] contacts = collision.contacts;
        // Every contact is checked, so one collision touching an Aicar-tagged collider at several
        // points plays the glass sound once per point.
        for (int i = 0; i < contacts.Length; i++)
        {
            ContactPoint contact = contacts[i];
            if (contact.otherCollider.tag.Equals("Aicar"))
            {
                // Static, so the crash is visible to other scripts; showgui turns it into the
                // crash dialog.
                isCrashed = true;
                cemracollision = true;
                audio.PlayOneShot(diconnectbodysounds);
            }
        }
    }
    public virtual void  OnTriggerEnter ( Collider player  )
    {
        // Plays for any trigger entered; the parameter is not checked and hides the player field.
        audio.PlayOneShot(horn);
    }
    /// <summary>
    /// A fingerId already in the lookup is overwritten by the new tracker.
    /// </summary>
    public virtual TouchTracker  BeginTracking ( Touch touch  )
    {
        TouchTracker tracker = new TouchTracker(touch);
        trackers.Add(tracker);
        trackerLookup[touch.fingerId] = tracker;
        return tracker;
    }
    public virtual void  EndTracking ( TouchTracker tracker  )
    {
        tracker.End();
        trackers.Remove(tracker);
        trackerLookup[tracker.fingerId] = null;
    }
    public virtual void  OnGUI()
    {
        this.showgui();
    }
    /// <summary>
    /// OnGUI can run several times per frame for layout and repaint, so every branch here repeats
    /// on each pass. The play controls are drawn first; a dialog branch that sets nonplay hides
    /// them from the next pass onward.
    /// </summary>
    public virtual void  showgui()
    {
        if(gmstate == egamestate.play)
        {
            this.playstate();
            // Restores normal time after a crash restart, which leaves timeScale at 0 until play
            // resumes.
            Time.timeScale = 1;
        }
        if(levelCompleted == true && isCrashed == false && isPaused == false)
        {
            // This runs on every OnGUI call while the level stays complete. startTime freezes once
            // play stops (see the check below), so 160 - 41 leaves a score of 119, which is stored
            // under the level name.
            score = (int)(timeDuration - startTime);
            PlayerPrefs.SetInt(Application.loadedLevelName, score);
            // The level index is stored under a key built from that index: level 3 writes
            // LockedLevel3 = 3.
            PlayerPrefs.SetInt("LockedLevel" + Application.loadedLevel, Application.loadedLevel);
            PlayerPrefs.Save();
            this.ShowDialog(eDialogs.Success);
            gmstate = egamestate.nonplay;
            transform.FindChild("Camera").audio.Pause();
            audio.Pause();
            if(isleadAds == true)
                isleadAds = false;
        } else if(isCrashed == true && isPaused == false && levelCompleted == false)
        {
            // cameraCurrentView is forced to Normal on every pass, so setCameraView takes its
            // chase branch each time and holds the camera 30 units back and 15 up. This class
            // never clears cemracollision.
            if(cemracollision == true)
            {
                cameraCurrentView = eCameraAngles.Normal;
                this.setCameraView();
            }
            if(isDeathAds == true)
                isDeathAds = false;
            gmstate = egamestate.nonplay;
            // A crash at Time.time 10.2 gives time1 = 11, so the dialog starts at 11.0; at 10.7 it
            // gives 12. Once the dialog sets timeScale to 0, Time.time stops inside that second,
            // so the equality keeps matching and the dialog stays.
            if(timenoted == false)
            {
                time1 = (int)(Time.time + 1.5f);
                timenoted = true;
            }
            int timec = (int)Time.time;
            if(timec == time1)
                this.ShowDialog(eDialogs.Crashed);
            transform.FindChild("Camera").audio.Pause();
            audio.Pause();
        }
        if(isCrashed == false && isPaused == false && levelCompleted == false)
            startTime = (int)(Time.timeSinceLevelLoad + 1);
        // timeOver is not set in this class. Its dialog also shows while paused, as long as no
        // crash is flagged.
        if(timeOver == true && isCrashed == false)
        {
            if(isDeathAds == true)
                isDeathAds = false;
            this.ShowDialog(eDialogs.TimeOver);
            transform.FindChild("Camera").audio.Pause();
            audio.Pause();
        }
        // Steering is also disabled here because showgui can run before Update notices the pause.
        if(isPaused == true && timeOver == false && isCrashed == false)
        {
            transform.FindChild("Camera").audio.Pause();
            gmstate = egamestate.nonplay;
            ((tuchsteering)GetComponent(typeof(tuchsteering))).enabled = false;
            this.ShowDialog(eDialogs.Paused);
            audio.Pause();
        }
    }
    public virtual void  playstate()
    {
        // Restarts engine audio that a pause or dialog stopped, once play resumes.
        if(!(audio.isPlaying))
            audio.Play();
        // Only textures are drawn here; presses are detected elsewhere through the static
        // rectangles.
        if(ForwardButtonPressed)
            GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
        else
            GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
        if(isParkingGear)
            GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
        else
            GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
        if(BrakeButtonPressed)
            GUI.DrawTexture(btnBrakeRect1, BrakeButtonActiveText);
        else
            GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);
        if(GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
        {
            // Update reads this on the next frame to cut torque and switch to nonplay.
            isPaused = true;
            audio.Pause();
            if(isMenuAds == true)
                isMenuAds = false;
        }
        GUI.skin = mainskin;
    }
    /// <summary>
    /// Positions use the 800 by 480 grid inside GroupRect, which covers the scaled screen. Of the
    /// four dialogs, only Crashed freezes time, and only the Crashed restart button and the Paused
    /// resume button change any state.
    /// </summary>
    public virtual void  ShowDialog ( eDialogs dialog  )
    {
        if(dialog == eDialogs.Success)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), TitleTexture);
            if(GUI.Button(new Rect(GetWidth(470), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                
            }
            if(GUI.Button(new Rect(GetWidth(345), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                
            }
            if(GUI.Button(new Rect(GetWidth(220), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, NextButtonStyle))
            {
                
            }
            GUI.EndGroup();
        } else if(dialog == eDialogs.Crashed)
        {
            // Freezes physics and Time.time on each pass while the crash dialog shows.
            Time.timeScale = 0;
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), levelfailedtxture);
            if(GUI.Button(new Rect(GetWidth(250), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                // With isCrashed cleared, Update sets gmstate back to play on its next run, since
                // Update still runs at timeScale 0. showgui then sets timeScale to 1. Clearing
                // timenoted lets a later crash note a new time.
                isCrashed = false;
                timenoted = false;
            }
            if(GUI.Button(new Rect(GetWidth(420), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                
            }
            GUI.EndGroup();
        } else if(dialog == eDialogs.TimeOver)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), levelfailedtxture);
            if(GUI.Button(new Rect(GetWidth(250), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                
            }
            if(GUI.Button(new Rect(GetWidth(420), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                
            }
            GUI.EndGroup();
        } else if(dialog == eDialogs.Paused)
        {
            GUI.BeginGroup(GroupRect);
            if(GUI.Button(new Rect(GetWidth(220), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, ResumeButtonStyle))
            {
                // Engine audio is restarted later by playstate's isPlaying check; only the
                // camera's source is resumed here.
                isPaused = false;
                isMenuAds = true;
                transform.FindChild("Camera").audio.Play();
                gmstate = egamestate.play;
            }
            if(GUI.Button(new Rect(GetWidth(345), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                
            }
            if(GUI.Button(new Rect(GetWidth(470), GetHeight(200), GetWidth(100), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                
            }
            GUI.EndGroup();
        }
    }
    /// <summary>
    /// Toggles the child named Camera between two poses. Each branch moves it to the car's position
    /// and rotation, adds a fixed rotation, then offsets along the car's own axes.
    /// cameraCurrentView then holds the pose the next call will apply. Normal places it 30 back and
    /// 15 up; steeringview places it 2.9 forward, 5.3 up and 0.59 left.
    /// </summary>
    public virtual void  setCameraView()
    {
        if(cameraCurrentView == eCameraAngles.Normal)
        {
            CameraViewChanged = true;
            cemratuch = true;
            transform.FindChild("Camera").transform.position = this.transform.position;
            transform.FindChild("Camera").transform.rotation = Quaternion.identity;
            transform.FindChild("Camera").transform.rotation = this.transform.rotation;
            transform.FindChild("Camera").transform.Rotate(new Vector3(26.1409f, 369.7499f, 2.52682f));
            transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + this.transform.forward * -30 + this.transform.up * 15;
            cameraCurrentView = eCameraAngles.steeringview;
        } else if(cameraCurrentView == eCameraAngles.steeringview)
        {
            cemratuch = false;
            transform.FindChild("Camera").transform.position = this.transform.position;
            transform.FindChild("Camera").transform.rotation = Quaternion.identity;
            transform.FindChild("Camera").transform.rotation = this.transform.rotation;
            transform.FindChild("Camera").transform.Rotate(new Vector3(23.1409f, 365.7499f, 2.52682f));
            transform.FindChild("Camera").transform.position = transform.FindChild("Camera").transform.position + this.transform.forward * 2.9f + this.transform.up * 5.3f + this.transform.right * -0.59f;
            CameraViewChanged = false;
            cameraCurrentView = eCameraAngles.Normal;
        }
    }
    /// <summary>
    /// Shifts up when EngineRPM reaches MaxEngineRPM, to the first index whose ratio times
    /// left-wheel rpm drops below the maximum. It shifts down at MinEngineRPM or less, to the last
    /// index still above the minimum. With ratios {4, 2, 1}, a maximum of 300 and 100 wheel rpm,
    /// index 0 gives 400 and index 1 gives 200, so gear 1 is picked. At standstill no ratio exceeds
    /// the minimum, so the gear stays.
    /// </summary>
    public virtual void  ShiftGears()
    {
        int AppropriateGear = 0;
        if(EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
                if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            CurrentGear = AppropriateGear;
        }
        if(EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
                if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            CurrentGear = AppropriateGear;
        }
    }
    /// <summary>
    /// Maps a value on the 480-high grid to pixels: 240 on a 1080-high screen is 50 percent, so
    /// 540, converted by parseInt.
    /// </summary>
    public virtual int GetHeight ( float value  )
    {
        float percentage = value * 100 / 480;
        return UnityScript.Lang.UnityBuiltins.parseInt(Screen.height * percentage / 100);
    }
    /// <summary>
    /// Maps a value on the 800-wide grid to pixels: 735 on a 1280-wide screen is 91.875 percent, so
    /// 1176.
    /// </summary>
    public virtual int GetWidth ( float value  )
    {
        float percentage = value * 100 / 800;
        return UnityScript.Lang.UnityBuiltins.parseInt(Screen.width * percentage / 100);
    }
}
