/*
 * Plays the opening cutscene. Start swaps the panels to the story panel and places an alert just
 * under the robot. Until the scene is skipped, Update eases the camera's offsetX toward zero.
 * Along the way it zooms in, starts a shaking coroutine past -4, shows the alert near -0.1, and
 * hands off to the story panel's first animation at -0.005. SkippedStory replaces that easing with
 * a faster coroutine that ends in Finish. Once play starts, Update widens the offset to 4, zooms
 * back out to 5 and fades the audio. Touching the trigger records the scene as played and removes
 * the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Story1BeginController : MonoBehaviour
{

    public const string keyStory1Begin = "Story1Begin";
    public GameObject robotAlert;
    public AudioClip robotWakeUp;
    public AudioClip robotSignal;


    AudioSource audioSource;
    GameObject robot;
    bool isSkipped;
    bool isPlayedRobotWakeUp;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        robot = GameObject.Find("Robot");
        GameManager.instance.PanelMngr.CloseAllPanel();
        GameManager.instance.PanelMngr.ShowStoryPanel();
        robotAlert.transform.position = new Vector2(robot.transform.position.x, robot.transform.position.y - 0.36f);
    }

    void Update()
    {
        if (!isSkipped)
        {
            // offsetX is the x gap that MainCameraController applies each LateUpdate, so changing
            // it slides the view relative to the robot.
            if (Camera.main.GetComponent<MainCameraController>().offsetX < -2f)
            {
                Camera.main.GetComponent<MainCameraController>().offsetX += 0.04f;
            }
            else if (Camera.main.GetComponent<MainCameraController>().offsetX >= -0.005)
            {
                isSkipped = true;
                GameObject.Find("Canvas/Story1BeginPanel").GetComponent<Story1PanelController>().StartFirstAnimation();
            }
            else
            {
                // Closes 1/50 of the remaining gap each frame. For example, -1 becomes -0.98, so
                // the approach slows as it nears zero.
                Camera.main.GetComponent<MainCameraController>().offsetX += (-Camera.main.GetComponent<MainCameraController>().offsetX) / 50f;
            }

            // The activeSelf check makes the signal sound play only once.
            if (Camera.main.GetComponent<MainCameraController>().offsetX > -0.1 && !robotAlert.activeSelf)
            {
                robotAlert.SetActive(true);
                audioSource.PlayOneShot(robotSignal, 0.5f);
            }

            // Zooms in by 0.16 per second until the size reaches 4.
            if (Camera.main.orthographicSize > 4f && Camera.main.GetComponent<MainCameraController>().offsetX >= -10)
            {
                Camera.main.orthographicSize -= 0.16f * Time.deltaTime;
            }

            if (Camera.main.GetComponent<MainCameraController>().offsetX > -4f && !isPlayedRobotWakeUp)
            {
                audioSource.PlayOneShot(robotWakeUp, 0.3f);
                isPlayedRobotWakeUp = true;
                StartCoroutine(WakingRobot());
            }
        }

        // This block runs whether or not the scene was skipped. The volume drops 0.01 per frame
        // rather than per second, so the fade speed depends on frame rate.
        if (GameManager.instance.IsPlay())
        {
            if (Camera.main.GetComponent<MainCameraController>().offsetX < 4f)
            {
                Camera.main.GetComponent<MainCameraController>().offsetX += 0.04f;
            }
            else
            {
                Camera.main.GetComponent<MainCameraController>().offsetX = 4f;
            }

            if (Camera.main.orthographicSize < 5f)
            {
                Camera.main.orthographicSize += 0.52f * Time.deltaTime;
            }
            else
            {
                Camera.main.orthographicSize = 5f;
            }

            audioSource.volume -= 0.01f;
        }
    }

    IEnumerator WakingRobot()
    {
        // Runs 17 steps 0.1 s apart, about 1.7 s in total. The step size is 0.05 for counts 0–5
        // and 10–13, and 0.025 for counts 6–9 and 14–16.
        float shakeX = 0f;
        GameObject character = GameObject.Find("Character");
        int shakeCount = 0;
        float shakeStep = 0.05f;
        while (shakeCount < 17)
        {
            // Applies the offset set on the previous pass, so the first move is 0.
            character.transform.position = new Vector2(character.transform.position.x + shakeX, character.transform.position.y);
            if (shakeCount > 5)
            {
                shakeStep = 0.025f;
            }

            if (shakeCount > 9)
            {
                shakeStep = 0.05f;
            }

            if (shakeCount > 13)
            {
                shakeStep = 0.025f;
            }

            if (shakeX > 0)
            {
                shakeX = -shakeStep;
            }
            else
            {
                shakeX = shakeStep;
            }

            shakeCount++;
            // Rotate adds to the current angle, so the alternating sign of shakeX × 100 (±5 or
            // ±2.5 degrees) rocks the character instead of spinning it.
            character.transform.Rotate(new Vector3(0f, 0f, shakeX * 100));
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator Skipped()
    {
        float changeX = 0.1f;
        while (Camera.main.GetComponent<MainCameraController>().offsetX < 0)
        {
            // While the offset is below -4, the step grows by 0.1 per frame up to about 0.8.
            if (Camera.main.GetComponent<MainCameraController>().offsetX < -4f && changeX < 0.8f)
            {
                changeX += 0.1f;
            }

            if (Camera.main.GetComponent<MainCameraController>().offsetX > -4f)
            {
                // Removing 1/20 of the gap never reaches zero by itself. The snap below is what
                // ends the loop.
                Camera.main.GetComponent<MainCameraController>().offsetX = Camera.main.GetComponent<MainCameraController>().offsetX - Camera.main.GetComponent<MainCameraController>().offsetX / 20f;
            }
            else
            {
                Camera.main.GetComponent<MainCameraController>().offsetX = Camera.main.GetComponent<MainCameraController>().offsetX + changeX;
            }

            if (Camera.main.GetComponent<MainCameraController>().offsetX > -0.01f)
            {
                Camera.main.GetComponent<MainCameraController>().offsetX = 0f;
            }

            yield return null;
        }

        Finish();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Read back by IsStory1BeginPlayed.
        PlayerPrefs.SetInt(keyStory1Begin, 1);
        Destroy(gameObject);
    }

    public void SkippedStory()
    {
        // Setting the flag first stops Update's easing, so only the coroutine moves offsetX.
        isSkipped = true;
        StartCoroutine(Skipped());
    }

    void Finish()
    {
        GameManager.instance.PanelMngr.CloseStoryPanel();
        GameManager.instance.PanelMngr.ShowHomePanel();

        Destroy(robotAlert);
    }

    public static bool IsStory1BeginPlayed()
    {
        return PlayerPrefs.GetInt(keyStory1Begin, 0) != 0;
    }
}
