/*
 * Tracks the player's level timer and reacts to what the player's character controller touches.
 * Hits on two layers kill the player, a key cube sets doorOpen, fragile cubes drop, and hard
 * landings make noise. Entering the exit trigger reports the time to the host page and saves
 * progress and best times in PlayerPrefs. It then fades the main camera and loads the menu, the
 * same fade-wait-load sequence the reset and exit coroutines use.
 */
using System.Collections;

[System.Serializable]
public class playerScore : UnityEngine.MonoBehaviour
{
    public bool doorOpen = false;

    public UnityEngine.Transform textObject;

    private UnityEngine.CharacterController Controller;

    public float pushPower = 25.0f;

    public float hitNoiseThreshold = 2.0f;

    public UnityEngine.Transform fallDust;

    public UnityEngine.Transform playerFireDeath;

    public UnityEngine.Transform playerEnemyDeath;

    public float currentLevelTime;

    public UnityEngine.GameObject API;

    public virtual void Start()
    {
        // Cached once here so the layer-17 noise check can read the controller's velocity.
        Controller = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
        API = UnityEngine.GameObject.Find("PlayerPrefsHandler");
    }

    public virtual void OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
    {
        // These are separate ifs, so every matching branch runs for one hit; Destroy only takes
        // effect after the current frame's update, so later branches still run.
        if (hit.gameObject.layer == 8)
        {
            UnityEngine.Object.Instantiate(playerFireDeath, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (hit.gameObject.layer == 12)
        {
            UnityEngine.Object.Instantiate(playerEnemyDeath, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (hit.gameObject.name == "DoorCubeKey")
        {
            doorOpen = true;
            UnityEngine.Object.Destroy(hit.gameObject);
        }
        if (hit.gameObject.name == "FragileCube")
        {
            // Turning off isKinematic hands the cube to the physics engine, and the downward force
            // starts its fall.
            hit.gameObject.rigidbody.isKinematic = false;
            hit.gameObject.rigidbody.AddForce(UnityEngine.Vector3.up * (-5));
        }
        if (hit.gameObject.layer == 17)
        {
            // Noise and dust need at least hitNoiseThreshold speed, e.g. 1.5 against the default 2
            // stays silent.
            if (Controller.velocity.magnitude >= hitNoiseThreshold)
            {
                audio.Play();
                UnityEngine.Object.Instantiate(fallDust, hit.point, UnityEngine.Quaternion.LookRotation(hit.normal));
            }
        }
    }

    /// <summary>
    /// Returning IEnumerator makes Unity run this as a coroutine, so it can wait for the fade.
    /// </summary>
    public IEnumerator OnTriggerEnter(UnityEngine.Collider hit)
    {
        if (hit.gameObject.name == "LevelExit")
        {
            // Time is sent in whole milliseconds: 12.3456 s becomes floor(12345.6) = 12345.
            UnityEngine.Application.ExternalCall("kongregate.stats.submit", "Level"
                        + (UnityEngine.Application.loadedLevel + "Time"), UnityEngine.Mathf.Floor(currentLevelTime * 1000));
            // Progress only moves forward: replaying level 3 with 7 saved leaves 7; a missing key
            // reads as 0.
            if (UnityEngine.PlayerPrefs.GetInt("currentLevel") <= UnityEngine.Application.loadedLevel)
            {
                UnityEngine.PlayerPrefs.SetInt("currentLevel", UnityEngine.Application.loadedLevel + 1);
            }
            if (UnityEngine.PlayerPrefs.HasKey("Level" + UnityEngine.Application.loadedLevel + "Time"))
            {
                // Keeps the lowest time: if 40.2 is saved, a run of 35.0 replaces it and a run of
                // 45.0 keeps 40.2.
                if (UnityEngine.PlayerPrefs.GetFloat("Level" + UnityEngine.Application.loadedLevel + "Time") > currentLevelTime)
                {
                    UnityEngine.PlayerPrefs.SetFloat("Level" + UnityEngine.Application.loadedLevel + "Time", currentLevelTime);
                }
            }
            else
            {
                UnityEngine.PlayerPrefs.SetFloat("Level" + UnityEngine.Application.loadedLevel + "Time", currentLevelTime);
            }
            if (UnityEngine.Application.loadedLevel == 25)
            {
                UnityEngine.Application.ExternalCall("kongregate.stats.submit", "GameCompleted"
                            , 1);
                UnityEngine.PlayerPrefs.SetInt("GameCompleted", 1);
            }
            UnityEngine.Camera.main.SendMessage("fadeOut");
            yield return new UnityEngine.WaitForSeconds(2.0f);
            UnityEngine.Application.LoadLevel("LevelMenu");
        }
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetAxis("Reset") != 0)
            StartCoroutine("ResetLevel");
        currentLevelTime += UnityEngine.Time.deltaTime;
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
            StartCoroutine("ExitToMenu");
    }

    public virtual IEnumerator ResetLevel()
    {
        UnityEngine.Camera.main.SendMessage("fadeOut");
        yield return new UnityEngine.WaitForSeconds(2.0f);
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }

    public virtual IEnumerator ExitToMenu()
    {
        UnityEngine.Camera.main.SendMessage("fadeOut");
        yield return new UnityEngine.WaitForSeconds(2.0f);
        UnityEngine.Application.LoadLevel("LevelMenu");
    }
}
