/*
 * Plays the ending cutscene at the station. When the robot comes within 2.7 of stationError,
 * FixedUpdate saves its speed and Update slows it by 0.3 per frame while spinning its first child.
 * Once stopped, the robot starts a chain of timed calls: Fixing after 0.5 s shows the repair
 * lights and red lines, Finished 6.8 s later saves the flag and lights the station, Go 2 s after
 * that restores the speed and slides the camera, and ShowPanel 2 s later opens the congrats panel.
 * Entering the trigger pauses the camera beforehand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Story1EndController : MonoBehaviour
{

    public const string keyStory1End = "Story1End";
    GameObject robot;
    Rigidbody2D robotBody;
    AudioSource mainMusicAudioSource;
    public GameObject robotFixLight;
    public GameObject robotFixLightCircle1;
    public GameObject stationRedAlert;
    public GameObject stationGreenAlert;
    public GameObject stationError;
    public GameObject redLine;
    public GameObject stationFixedLight;
    public GameObject greenLights;
    public GameObject threeGreenLights;
    public AudioSource laserShotAudioSource;
    public AudioSource alertAudioSource;
    List<Transform> fixedLightCircleList = new List<Transform>();
    bool speedDown;
    bool reachedStation;
    float robotSpeed;
    Transform stopPoint;
    /// <summary>
    /// 700 / totalFrame is integer division, giving 43, so the spin speed rises by 43 degrees per
    /// second each slowdown frame.
    /// </summary>
    int totalFrame = 16;
    float robotRotation;

    List<GameObject> redLines = new List<GameObject>();

    void Start()
    {
        robot = GameObject.Find("Robot");
        stopPoint = transform.FindChild("StopPoint");

        robotBody = robot.GetComponent<Rigidbody2D>();

        mainMusicAudioSource = GameObject.Find("Canvas").GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        if (!reachedStation)
        {
            if (robot.transform.position.x > stationError.transform.position.x - 2.7f)
            {
                // Saved here so Go can restart the robot at its arrival speed.
                robotSpeed = robotBody.velocity.x;
                speedDown = true;
                robot.GetComponent<RobotController>().isShadowGrounded = 1;

                // Also ends the alert fade-in in Update.
                reachedStation = true;
            }
        }
    }

    void Update()
    {
        // Robot rotation
        robot.transform.GetChild(0).Rotate(new Vector3(0f, 0f, robotRotation * Time.deltaTime));

        if (!reachedStation)
        {
            // Within 25 units of the station, the alert volume rises 0.01 per frame up to about
            // 0.1.
            if (stationError.transform.position.x - 25f < robot.transform.position.x &&
                alertAudioSource.volume < 0.1f)
            {
                alertAudioSource.volume += 0.01f;
            }
        }

        if (speedDown)
        {
            mainMusicAudioSource.volume -= 2f * Time.deltaTime;
            // The decrement is per frame. For example, a speed of 6 stops after 20 frames.
            robotBody.velocity -= new Vector2(0.3f, 0);
            robotRotation = robotRotation + 700 / totalFrame;
            if (robotBody.velocity.x <= 0f)
            {
                robotBody.velocity = new Vector2(0f, 0f);
                speedDown = false;
                // Holds a steady spin of 700 degrees per second during the repair. Go resets it to
                // 0.
                robotRotation = 700f;
                Invoke("Fixing", 0.5f);
            }
        }

        // The list stays empty until FixedLightUp runs. After that, each circle rises 0.15 per
        // frame and wraps from above 1.5 back to -2.
        for (int i = 0; i < fixedLightCircleList.Count; i++)
        {
            if (fixedLightCircleList[i].localPosition.y > 1.5f)
            {
                fixedLightCircleList[i].localPosition = new Vector2(fixedLightCircleList[i].localPosition.x, -2f);
            }
            else
            {
                fixedLightCircleList[i].localPosition = new Vector2(fixedLightCircleList[i].localPosition.x, fixedLightCircleList[i].localPosition.y + 0.15f);
            }
        }
    }

    void Fixing()
    {
        robotFixLight.SetActive(true);
        robotFixLightCircle1.SetActive(true);
        // The clones made at 0.33 s and 0.66 s copy this object while it still exists, and each
        // clone also gets a 6 s lifetime.
        Destroy(robotFixLightCircle1, 6f);

        robotFixLight.transform.position = new Vector2(robot.transform.position.x, robot.transform.position.y + 0.67f);
        robotFixLightCircle1.transform.position = new Vector2(robot.transform.position.x, robot.transform.position.y + 0.25f);
        Invoke("InstantiateCircle", 0.33f);
        Invoke("InstantiateCircle", 0.66f);
        Invoke("Finished", 6.8f);

        Destroy(stationError);
        redLine.SetActive(true);
        // The original red line is listed so Finished destroys it along with the four copies made
        // 0.1–0.4 s later.
        redLines.Add(redLine);

        Invoke("InstantiateRedLine", 0.1f);
        Invoke("InstantiateRedLine", 0.2f);
        Invoke("InstantiateRedLine", 0.3f);
        Invoke("InstantiateRedLine", 0.4f);
    }

    void Finished()
    {
        PlayerPrefs.SetInt(keyStory1End, 1);
        Destroy(stopPoint.gameObject);
        Destroy(stationRedAlert);
        Destroy(robotFixLight);

        for (int i = 0; i < redLines.Count; i++)
        {
            Destroy(redLines[i]);
        }

        GreenLightUp();
        threeGreenLights.SetActive(true);
        FixedLightUp();

        Invoke("Go", 2f);
    }

    void FixedLightUp()
    {
        stationFixedLight.SetActive(true);
        fixedLightCircleList.Add(stationFixedLight.transform.FindChild("StationFixedLightCircle1"));
        fixedLightCircleList.Add(stationFixedLight.transform.FindChild("StationFixedLightCircle2"));
        fixedLightCircleList.Add(stationFixedLight.transform.FindChild("StationFixedLightCircle3"));
    }

    void GreenLightUp()
    {
        greenLights.SetActive(true);

        List<Transform> greenLightList = new List<Transform>();
        greenLightList.Add(GameObject.Find("GreenLight1").transform);
        greenLightList.Add(GameObject.Find("GreenLight2").transform);
        greenLightList.Add(GameObject.Find("GreenLight3").transform);
        greenLightList.Add(GameObject.Find("GreenLight4").transform);
        greenLightList.Add(GameObject.Find("GreenLight5").transform);

        StartCoroutine(ChangeGreenLight(greenLightList));
    }

    /// <summary>
    /// Keeps one of the five lights at full scale and the rest at half, advancing about once a
    /// second with the index wrapping from 4 to 0. The loop only ends when this object is destroyed
    /// in CameraShift.
    /// </summary>
    IEnumerator ChangeGreenLight(List<Transform> greenLightList)
    {
        int index = 0;
        while (true)
        {
            // green-0.5 -> green-1
            greenLightList[index].localScale = new Vector2(0.5f, 0.5f);

            index++;

            if (index > 4)
            {
                index = 0;
            }

            greenLightList[index].localScale = new Vector2(1f, 1f);

            yield return new WaitForSeconds(1f);
            yield return null;
        }
    }

    void InstantiateRedLine()
    {
        GameObject newRedLine = Instantiate(redLine, redLine.transform.position, redLine.transform.rotation);
        newRedLine.transform.SetParent(redLine.transform.parent);
        redLines.Add(newRedLine);
    }

    void InstantiateCircle()
    {
        GameObject newCircle = Instantiate(robotFixLightCircle1, robotFixLightCircle1.transform.position, robotFixLightCircle1.transform.rotation);
        newCircle.transform.SetParent(robotFixLightCircle1.transform.parent);
        Destroy(newCircle, 6f);
    }

    IEnumerator CameraShift()
    {
        // Raises the offset by 1 per second, so going from 0 to 4 takes about 4 s. The music rises
        // 0.01 and the laser falls 0.007 per frame. At the end, the offset is clamped to 4 and the
        // object is removed.
        while (Camera.main.GetComponent<MainCameraController>().offsetX <= 4f)
        {
            Camera.main.GetComponent<MainCameraController>().offsetX += 1f * Time.deltaTime;
            mainMusicAudioSource.volume += 0.01f;
            laserShotAudioSource.volume -= 0.007f;
            yield return null;
        }

        Camera.main.GetComponent<MainCameraController>().offsetX = 4f;
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // MainCameraController applies the pause 0.1 s later. Go's UnPause recomputes offsetX from
        // the current positions, so the camera resumes without a jump.
        Camera.main.GetComponent<MainCameraController>().Pause();
    }

    void Go()
    {
        Camera.main.GetComponent<MainCameraController>().UnPause();
        StartCoroutine(CameraShift());
        robotBody.velocity = new Vector2(robotSpeed, 0f);
        robotRotation = 0;
        robot.GetComponent<RobotController>().isShadowGrounded = 0;

        Invoke("ShowPanel", 2f);
    }

    void ShowPanel()
    {
        GameManager.instance.PanelMngr.ShowCongratsPanel();
    }

    /// <summary>
    /// Returns false until Finished has stored the flag.
    /// </summary>
    public static bool IsStory1EndPlayed()
    {
        return PlayerPrefs.GetInt(keyStory1End, 0) != 0;
    }
}
