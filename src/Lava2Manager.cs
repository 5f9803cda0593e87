/*
 * Runs the same tile strip as Lava1Manager, using the lava2 prefab and twice the drift speed. Init
 * must create the first tile before UpdatePosition is called. Each update moves all tiles, then
 * may add one tile 20.48 units past the last one and may destroy the leftmost one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Lava2Manager : MonoBehaviour
{
    public GameObject lava2;
    private List<GameObject> lava2List = new List<GameObject>();
    /// <summary>
    /// Each tile moves this far left on every UpdatePosition call.
    /// </summary>
    private float moveSpeed = -0.01f;
    
    public void Init()
    {
        //lavaList 생성
        Vector2 lavaPosition = new Vector2(Camera.main.transform.position.x, lava2.transform.position.y);
        Createlava(lavaPosition); // 초기값으로 lava그림을 만들어준다 
    }

    private void Createlava(Vector2 lavaPosition)
    {
        // 1. lava만큼 추가하고
        GameObject newLava = Instantiate(lava2, lavaPosition, lava2.transform.rotation);
        newLava.transform.SetParent(transform);
        lava2List.Add(newLava);
    }

    public void UpdatePosition(float diffX)
    {
        // 이동하기
        Move(diffX);
        // This relies on the list never being empty. Init seeds it, and the removal below drops at
        // most one tile per call.
        int lastIndex = lava2List.Count - 1;

        // lava로 카메라가 들어오게 되면 다음lava 만들어지게 하기
        if (Camera.main.transform.position.x > lava2List[lastIndex].transform.position.x)
        {
            Vector2 lavaPosition = new Vector2(lava2List[lastIndex].transform.position.x + 20.48f, lava2.transform.position.y);

            Createlava(lavaPosition);
        }
        
        
        // The oldest tile is destroyed once the camera is more than 19 units to its right. For
        // example, a tile at x = 0 goes when the camera passes 19.
        if (Camera.main.transform.position.x > lava2List[0].transform.position.x + 19 )
        {
            //카메라보다 앞치에 무언가 있으면 그것 지워라
            Destroy(lava2List[0]);
            lava2List.RemoveAt(0);
        }
    }

    private void Move(float diffX)
    {
        // 이동하기 
        int count = lava2List.Count;
        
        for (int n = 0 ; n < count ; n ++)
        {
            lava2List[n].transform.position = new Vector2(lava2List[n].transform.position.x + moveSpeed, lava2List[n].transform.position.y);
        }
    }
}
