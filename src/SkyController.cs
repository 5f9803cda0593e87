using UnityEngine;

/// <summary>
/// Keeps the sky at the camera's x.
/// </summary>
public class SkyController : MonoBehaviour
{
    public void Init()
    {
        UpdatePosition();
    }

    public void UpdatePosition()
    {
        transform.position = new Vector3(Camera.main.transform.position.x, transform.position.y, transform.position.z);
    }
}
