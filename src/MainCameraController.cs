using UnityEngine;

// Class, that controls main camera
public class MainCameraController : MonoBehaviour
{
    // Main character
    Transform target;
    // LevelManager instance
    LevelManager levelManager;
    // SkyController instance
    SkyController skyController;
    // First farthest mountain manager instance
    MountainManager mountain1Manager;
    // Middle mountain manager instance
    MountainManager mountain2Manager;
    // Close to character mountain manager instance
    MountainManager mountain3Manager;
    // Lava layers, farthest first
    Lava1Manager lava1Manager;
    Lava2Manager lava2Manager;
    Lava3Manager lava3Manager;
    // Efects of the ground dust
    Transform dustParticle;
    // X offset between character and camera
    public float offsetX;
    // How much camera moves on next update
    public float diffX;
    /// <summary>
    /// Camera x from the last frame, used to work out how far the camera moved.
    /// </summary>
    float lastX;
    // If game paused
    bool pause;

    void Awake()
    {
        target = GameObject.Find("Robot").transform;
        levelManager = GameObject.Find("Levels").GetComponent<LevelManager>();
        skyController = GameObject.Find("Sky").GetComponent<SkyController>();
        mountain1Manager = GameObject.Find("Mountain1Manager").GetComponent<MountainManager>();
        mountain2Manager = GameObject.Find("Mountain2Manager").GetComponent<MountainManager>();
        mountain3Manager = GameObject.Find("Mountain3Manager").GetComponent<MountainManager>();
        lava1Manager = GameObject.Find("Lava1Manager").GetComponent<Lava1Manager>();
        lava2Manager = GameObject.Find("Lava2Manager").GetComponent<Lava2Manager>();
        lava3Manager = GameObject.Find("Lava3Manager").GetComponent<Lava3Manager>();
        dustParticle = transform.FindChild("DustParticle");
    }

    /// <summary>
    /// Keeps the offset the scene starts with, and starts lastX at the current x so the first diffX
    /// is zero.
    /// </summary>
    void Start()
    {
        levelManager.InitLevels();
        lastX = transform.position.x;
        offsetX = transform.position.x - target.position.x;
        transform.position = new Vector3(target.position.x + offsetX, transform.position.y, transform.position.z);
        dustParticle.position = new Vector2(transform.position.x, transform.position.y);

        skyController.Init();
        // Mountains are placed from the camera position, so they must be set up after the camera
        // has moved.
        mountain3Manager.Init();
        mountain2Manager.Init();
        mountain1Manager.Init();
        lava3Manager.Init();
        lava2Manager.Init();
        lava1Manager.Init();
    }

    void LateUpdate()
    {
        if (!pause)
        {
            // Only x follows the robot; y and z stay fixed.
            transform.position = new Vector3(target.position.x + offsetX, transform.position.y, transform.position.z);
            diffX = transform.position.x - lastX;

            skyController.UpdatePosition();
            mountain1Manager.UpdatePosition(diffX);
            mountain2Manager.UpdatePosition(diffX);
            mountain3Manager.UpdatePosition(diffX);
            lava1Manager.UpdatePosition(diffX);
            lava2Manager.UpdatePosition(diffX);
            lava3Manager.UpdatePosition(diffX);

            lastX = transform.position.x;
        }
    }

    public void Play()
    {
        dustParticle.localPosition = new Vector2(0f, dustParticle.localPosition.y);
    }

    public void GameOver()
    {
        dustParticle.localPosition = new Vector2(0f, dustParticle.localPosition.y);
    }

    /// <summary>
    /// The freeze takes effect after 0.1 s, letting the camera follow for a few more frames.
    /// </summary>
    public void Pause()
    {
        Invoke("ApplyPause", 0.1f);
        dustParticle.localPosition = new Vector2(0f, dustParticle.localPosition.y);
    }

    void ApplyPause()
    {
        pause = true;
    }

    public void UnPause()
    {
        CancelInvoke("ApplyPause");
        dustParticle.localPosition = new Vector2(0f, dustParticle.localPosition.y);
        // Takes the current gap as the new offset so the camera does not jump when it starts
        // following again.
        offsetX = transform.position.x - target.position.x;
        pause = false;
    }
}
