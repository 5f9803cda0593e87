/*
 * Keeps an endless strip of lava tiles cloned from the lava1 prefab under this object. Init places
 * the first tile at the camera's x. Each UpdatePosition call then shifts every tile left, adds at
 * most one tile on the right and removes at most one tile on the left.
 */
using System.Collections.Generic;
using UnityEngine;

public class Lava1Manager : MonoBehaviour
{
    public GameObject lava1;
    private List<GameObject> lava1List = new List<GameObject>();
    /// <summary>
    /// World units added to each tile's x on every UpdatePosition call. This is the slowest of the
    /// three lava layers.
    /// </summary>
    private float moveSpeed = -0.005f;
    
    public void Init()
    {
        //lavaList 생성
        Vector2 lavaPosition = new Vector2(Camera.main.transform.position.x, lava1.transform.position.y);
        Createlava(lavaPosition); // 초기값으로 lava그림을 만들어준다 
    }

    private void Createlava(Vector2 lavaPosition)
    {
        // 1. lava만큼 추가하고
        GameObject newLava = Instantiate(lava1, lavaPosition, lava1.transform.rotation);
        newLava.transform.SetParent(transform);
        lava1List.Add(newLava);
    }

    public void UpdatePosition(float diffX)
    {
        // 이동하기
        Move(diffX);
        // Init must run first. With an empty list this index is -1, and the lookups below throw.
        int lastIndex = lava1List.Count - 1;

        // lava로 카메라가 들어오게 되면 다음lava 만들어지게 하기
        if (Camera.main.transform.position.x > lava1List[lastIndex].transform.position.x)
        {
            // Example: if the last tile is at x = 3 and the camera is at 3.1, the new tile goes to
            // 23.48, so tiles sit 20.48 apart.
            Vector2 lavaPosition = new Vector2(lava1List[lastIndex].transform.position.x + 20.48f, lava1.transform.position.y);
            
            Createlava(lavaPosition);
        }
        
        
        if (Camera.main.transform.position.x > lava1List[0].transform.position.x + 19 )
        {
            //카메라보다 앞치에 무언가 있으면 그것 지워라
            Destroy(lava1List[0]);
            lava1List.RemoveAt(0);
        }
    }

    private void Move(float diffX)
    {
        // 이동하기 
        int count = lava1List.Count;
        
        for (int n = 0 ; n < count ; n ++)
        {
            lava1List[n].transform.position = new Vector2(lava1List[n].transform.position.x + moveSpeed, lava1List[n].transform.position.y);
        }
    }
    
}
