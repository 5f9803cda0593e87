// Stand-in of an outside UI paging script: only the starting page, shown when it starts, by moving
// the first child (the page container) one page width per page to the left.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int startingPage;
    public float pageWidth = 800f;

    void Start()
    {
        Transform container = transform.GetChild(0);
        container.localPosition = new Vector3(-startingPage * pageWidth, container.localPosition.y, 0f);
    }
}
