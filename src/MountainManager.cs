/*
 * Scrolls one parallax layer built from copies of a mountain sprite laid end to end. Each
 * UpdatePosition call shifts every copy by the camera's movement divided by moveSpeed. It then
 * adds a copy ahead when the camera passes the newest one, and destroys the oldest once the camera
 * is 19.5 units beyond it. Init must run first, because UpdatePosition reads the first and last
 * entries of the list.
 */
using UnityEngine;
using System.Collections.Generic;

// Class, that controls mountains of enviroment
public class MountainManager : MonoBehaviour
{
    // Original mountain
    public GameObject mountain;
    // Mountain speed
    public float moveSpeed;
    // Width of mountain sprite
    public float spriteWidth;
    // List of instantiated mountains
    List<GameObject> mountainList = new List<GameObject>();

    public void Init()
    {
        // Example: camera at x 40 with moveSpeed 2 gives (40 - 16) / 2 + 16 = 28.
        Vector2 mountainPosition = new Vector2((Camera.main.transform.position.x - 16f) / moveSpeed + 16f, mountain.transform.position.y);
        // With spriteWidth 5, (int)(12 / 5) = 2, so the first copy lands at 28 + 10 = 38. That is
        // a whole number of widths from 28 and less than one width behind the camera.
        mountainPosition = new Vector2(mountainPosition.x + (int)((Camera.main.transform.position.x - mountainPosition.x) / spriteWidth) * spriteWidth, mountainPosition.y);
        CreateMountain(mountainPosition);     
    }

    void CreateMountain(Vector2 mountainPosition)
    {
        GameObject newMountain = Instantiate(mountain, mountainPosition, mountain.transform.rotation);
        newMountain.transform.SetParent(transform);
        mountainList.Add(newMountain);
    }

    public void UpdatePosition(float diffX)
    {
        Move(diffX);

        // Adds at most one copy per call, so a camera jump wider than a sprite is caught up over
        // later frames.
        if (Camera.main.transform.position.x > mountainList[mountainList.Count - 1].transform.position.x)
        {
            Vector2 mountainPosition = new Vector2(mountainList[mountainList.Count - 1].transform.position.x + spriteWidth, mountain.transform.position.y);
            CreateMountain(mountainPosition);
        }

        if (Camera.main.transform.position.x > mountainList[0].transform.position.x + 19.5f)
        {
            Destroy(mountainList[0]);
            mountainList.RemoveAt(0);
        }
    }

    void Move(float diffX)
    {
        int count = mountainList.Count;
        for (int i = 0; i < count; i++)
        {
            // A larger moveSpeed makes the layer trail more. For example, a camera step of 0.1
            // with moveSpeed 2 moves each copy 0.05.
            mountainList[i].transform.position = new Vector2(mountainList[i].transform.position.x + diffX / moveSpeed, mountainList[i].transform.position.y);
        }
    }
}
