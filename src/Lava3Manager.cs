/*
 * Runs the fastest of the three lava tile strips, cloned from lava3. After Init seeds one tile at
 * the camera's x, every UpdatePosition call shifts all tiles left by 0.02. It appends a tile 20.48
 * units beyond the newest once the camera crosses it, and destroys the oldest once the camera is
 * 19 units past it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Lava3Manager : MonoBehaviour
{
    public GameObject lava3;
    private List<GameObject> lava3List = new List<GameObject>();
    private float moveSpeed = -0.02f;
    
    public void Init()
    {
        //lavaList 생성
        Vector2 lavaPosition = new Vector2(Camera.main.transform.position.x, lava3.transform.position.y);
        Createlava(lavaPosition); // 초기값으로 lava그림을 만들어준다 
    }

    private void Createlava(Vector2 lavaPosition)
    {
        // 1. lava만큼 추가하고
        GameObject newLava = Instantiate(lava3, lavaPosition, lava3.transform.rotation);
        newLava.transform.SetParent(transform);
        lava3List.Add(newLava);
    }

    public void UpdatePosition(float diffX)
    {
        // 이동하기
        Move(diffX);
        int lastIndex = lava3List.Count - 1;

        // lava로 카메라가 들어오게 되면 다음lava 만들어지게 하기
        if (Camera.main.transform.position.x > lava3List[lastIndex].transform.position.x)
        {
            // The new tile sits 20.48 units to the right of the current last one and takes its y
            // from the prefab.
            Vector2 lavaPosition = new Vector2(lava3List[lastIndex].transform.position.x + 20.48f, lava3.transform.position.y);

            Createlava(lavaPosition);
        }
        
        
        if (Camera.main.transform.position.x > lava3List[0].transform.position.x + 19 )
        {
            //카메라보다 앞치에 무언가 있으면 그것 지워라
            Destroy(lava3List[0]);
            // The tile is removed from the list as well as destroyed, so index 0 always refers to
            // a live tile.
            lava3List.RemoveAt(0);
        }
    }

    private void Move(float diffX)
    {
        // 이동하기 
        int count = lava3List.Count;
        
        for (int n = 0 ; n < count ; n ++)
        {
            lava3List[n].transform.position = new Vector2(lava3List[n].transform.position.x + moveSpeed, lava3List[n].transform.position.y);
        }
    }
}
