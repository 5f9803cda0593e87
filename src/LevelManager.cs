/*
 * Sets up the level being played: it moves the camera and robot to that level's place and
 * instantiates the level, story scenes and, past level 30, a coming-soon placeholder. InitLevels
 * reads GameManager.instance.PlayingLevelNumber, sets the camera's x and puts the robot relative
 * to it. If the opening story has not played, it moves both elsewhere, then calls CreateLevel.
 * CreateLevel appends each new instance to renderedLevels, hands the newest to the
 * DayNightController on the object named "DayNight", and returns it. DeleteLevel destroys the
 * oldest instance but keeps the last one, so renderedLevels works as a queue of live levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// The attribute makes Unity load a value saved under the name it gives into this field, so
    /// scenes saved with that name keep their assigned reference.
    /// </summary>
    [FormerlySerializedAs("store1Begin")]
    public GameObject story1Begin;
    [FormerlySerializedAs("store1End")]
    public GameObject story1End;

    /// <summary>
    /// Prefabs for levels 1 to 30, picked by number in CreateLevel. Each copy is placed at its
    /// prefab's own position and rotation, so where a level sits along x is set in the prefab.
    /// </summary>
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;
    public GameObject level11;
    public GameObject level12;
    public GameObject level13;
    public GameObject level14;
    public GameObject level15;
    public GameObject level16;
    public GameObject level17;
    public GameObject level18;
    public GameObject level19;
    public GameObject level20;
    public GameObject level21;
    public GameObject level22;
    public GameObject level23;
    public GameObject level24;
    public GameObject level25;
    public GameObject level26;
    public GameObject level27;
    public GameObject level28;
    public GameObject level29;
    public GameObject level30;
    /// <summary>
    /// Used for every level number above 30. Several copies can be laid end to end by CreateLevel.
    /// </summary>
    public GameObject levelComingSoon;
    /// <summary>
    /// InitLevels sets only its x, from the camera position; its y is kept.
    /// </summary>
    public GameObject robot;


    /// <summary>
    /// Instances made by CreateLevel, oldest first. The last entry is the current level, passed to
    /// DayNightController and returned. DeleteLevel removes from the front.
    /// </summary>
    private List<GameObject> renderedLevels = new List<GameObject>();

    /// <summary>
    /// Relies on GameManager.instance already holding the level number. It only changes x on the
    /// camera and robot, then creates the level itself.
    /// </summary>
    public void InitLevels()
    {
        // Fixed camera x per level, with y and z kept. The steps are uneven: 50 for level 1, 137
        // for level 2, 225 for level 3. A number of 0 or below matches no case here or below, so
        // the camera stays where it is.
        switch (GameManager.instance.PlayingLevelNumber)
        {
            case 1:
                Camera.main.transform.position = new Vector3(50f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 2:
                Camera.main.transform.position = new Vector3(137f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 3:
                Camera.main.transform.position = new Vector3(225f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 4:
                Camera.main.transform.position = new Vector3(300f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 5:
                Camera.main.transform.position = new Vector3(393f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 6:
                Camera.main.transform.position = new Vector3(475f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 7:
                Camera.main.transform.position = new Vector3(560f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 8:
                Camera.main.transform.position = new Vector3(646f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 9:
                Camera.main.transform.position = new Vector3(727f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 10:
                Camera.main.transform.position = new Vector3(813f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 11:
                Camera.main.transform.position = new Vector3(897f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 12:
                Camera.main.transform.position = new Vector3(974f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 13:
                Camera.main.transform.position = new Vector3(1061f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 14:
                Camera.main.transform.position = new Vector3(1143f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 15:
                Camera.main.transform.position = new Vector3(1229f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 16:
                Camera.main.transform.position = new Vector3(1313f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 17:
                Camera.main.transform.position = new Vector3(1401f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 18:
                Camera.main.transform.position = new Vector3(1488f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 19:
                Camera.main.transform.position = new Vector3(1578f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 20:
                Camera.main.transform.position = new Vector3(1661f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 21:
                Camera.main.transform.position = new Vector3(1754f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 22:
                Camera.main.transform.position = new Vector3(1841f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 23:
                Camera.main.transform.position = new Vector3(1925f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 24:
                Camera.main.transform.position = new Vector3(2012f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 25:
                Camera.main.transform.position = new Vector3(2099f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 26:
                Camera.main.transform.position = new Vector3(2186f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 27:
                Camera.main.transform.position = new Vector3(2272f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 28:
                Camera.main.transform.position = new Vector3(2357f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 29:
                Camera.main.transform.position = new Vector3(2445f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
            case 30:
                Camera.main.transform.position = new Vector3(2531f, Camera.main.transform.position.y, Camera.main.transform.position.z);
                break;
        }

        // Every number past 30 shares one camera x, where the coming-soon placeholder is placed.
        if (GameManager.instance.PlayingLevelNumber > 30)
        {
            Camera.main.transform.position = new Vector3(2619f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        }

        // Runs after the camera is chosen, so the robot follows whichever x was picked. For
        // example, level 2 puts the camera at 137 and the robot at 133, 4 units to its left.
        robot.transform.position = new Vector2(Camera.main.transform.position.x - 4f, robot.transform.position.y);

        // Until the opening story has played, this overrides the per-level placement for any level
        // number. The camera goes to x 16 and the robot to 29, 13 units right of the camera's
        // centre.
        if (!Story1BeginController.IsStory1BeginPlayed())
        {
            Camera.main.transform.position = new Vector3(16f, Camera.main.transform.position.y, Camera.main.transform.position.z);
            robot.transform.position = new Vector2(Camera.main.transform.position.x + 13f, robot.transform.position.y);
        }

        // Called last, so the level instance appears with the camera and robot already placed.
        CreateLevel(GameManager.instance.PlayingLevelNumber);
    }

    /// <summary>
    /// Returns the newest instance. A number of 30 or below that matches no case adds nothing; if
    /// renderedLevels is then empty, the index of -1 at the end throws ArgumentOutOfRangeException.
    /// </summary>
    public GameObject CreateLevel(int levelNumber)
    {
        switch (levelNumber)
        {
            case 1:
                renderedLevels.Add(Instantiate(level1, level1.transform.position, level1.transform.rotation));
                break;
            case 2:
                renderedLevels.Add(Instantiate(level2, level2.transform.position, level2.transform.rotation));
                break;
            case 3:
                renderedLevels.Add(Instantiate(level3, level3.transform.position, level3.transform.rotation));
                break;
            case 4:
                renderedLevels.Add(Instantiate(level4, level4.transform.position, level4.transform.rotation));
                break;
            case 5:
                renderedLevels.Add(Instantiate(level5, level5.transform.position, level5.transform.rotation));
                break;
            case 6:
                renderedLevels.Add(Instantiate(level6, level6.transform.position, level6.transform.rotation));
                break;
            case 7:
                renderedLevels.Add(Instantiate(level7, level7.transform.position, level7.transform.rotation));
                break;
            case 8:
                renderedLevels.Add(Instantiate(level8, level8.transform.position, level8.transform.rotation));
                break;
            case 9:
                renderedLevels.Add(Instantiate(level9, level9.transform.position, level9.transform.rotation));
                break;
            case 10:
                renderedLevels.Add(Instantiate(level10, level10.transform.position, level10.transform.rotation));
                break;
            case 11:
                renderedLevels.Add(Instantiate(level11, level11.transform.position, level11.transform.rotation));
                break;
            case 12:
                renderedLevels.Add(Instantiate(level12, level12.transform.position, level12.transform.rotation));
                break;
            case 13:
                renderedLevels.Add(Instantiate(level13, level13.transform.position, level13.transform.rotation));
                break;
            case 14:
                renderedLevels.Add(Instantiate(level14, level14.transform.position, level14.transform.rotation));
                break;
            case 15:
                renderedLevels.Add(Instantiate(level15, level15.transform.position, level15.transform.rotation));
                break;
            case 16:
                renderedLevels.Add(Instantiate(level16, level16.transform.position, level16.transform.rotation));
                break;
            case 17:
                renderedLevels.Add(Instantiate(level17, level17.transform.position, level17.transform.rotation));
                break;
            case 18:
                renderedLevels.Add(Instantiate(level18, level18.transform.position, level18.transform.rotation));
                break;
            case 19:
                renderedLevels.Add(Instantiate(level19, level19.transform.position, level19.transform.rotation));
                break;
            case 20:
                renderedLevels.Add(Instantiate(level20, level20.transform.position, level20.transform.rotation));
                break;
            case 21:
                renderedLevels.Add(Instantiate(level21, level21.transform.position, level21.transform.rotation));
                break;
            case 22:
                renderedLevels.Add(Instantiate(level22, level22.transform.position, level22.transform.rotation));
                break;
            case 23:
                renderedLevels.Add(Instantiate(level23, level23.transform.position, level23.transform.rotation));
                break;
            case 24:
                renderedLevels.Add(Instantiate(level24, level24.transform.position, level24.transform.rotation));
                break;
            case 25:
                renderedLevels.Add(Instantiate(level25, level25.transform.position, level25.transform.rotation));
                break;
            case 26:
                renderedLevels.Add(Instantiate(level26, level26.transform.position, level26.transform.rotation));
                break;
            case 27:
                renderedLevels.Add(Instantiate(level27, level27.transform.position, level27.transform.rotation));
                break;
            case 28:
                renderedLevels.Add(Instantiate(level28, level28.transform.position, level28.transform.rotation));
                break;
            case 29:
                renderedLevels.Add(Instantiate(level29, level29.transform.position, level29.transform.rotation));
                break;
            case 30:
                renderedLevels.Add(Instantiate(level30, level30.transform.position, level30.transform.rotation));
                break;
        }

        // Checked on every call, not only when InitLevels is the caller. Each call made while the
        // story is unplayed creates another copy.
        if (!Story1BeginController.IsStory1BeginPlayed())
        {
            Instantiate(story1Begin, story1Begin.transform.position, story1Begin.transform.rotation);
        }

        // Past 30, the closing story is shown if it has not played, then one more placeholder is
        // always added.
        if (levelNumber > 30)
        {
            if (!Story1EndController.IsStory1EndPlayed())
            {
                Instantiate(story1End, story1End.transform.position, story1End.transform.rotation);
            }

            // Defaults to the prefab's own position, used when no placeholder precedes this one.
            Vector2 pos = levelComingSoon.transform.position;
            // Unity names copies after their prefab with "(Clone)" added. This test therefore
            // spots a placeholder made from a prefab named "LevelComingSoon" as the newest entry.
            // The new one then goes 40.8 units to its right, with y from the prefab: a previous
            // copy at x 2600 puts this one at 2640.8.
            if (renderedLevels.Count > 0 && renderedLevels[renderedLevels.Count - 1].name.Equals("LevelComingSoon(Clone)"))
            {
                pos = new Vector2(renderedLevels[renderedLevels.Count - 1].transform.position.x + 40.8f, levelComingSoon.transform.position.y);
            }
            renderedLevels.Add(Instantiate(levelComingSoon, pos, levelComingSoon.transform.rotation));
        }

        // Looked up by name on every call. A missing "DayNight" object or component throws here,
        // after the level has already been added.
        DayNightController dayNight = GameObject.Find("DayNight").GetComponent<DayNightController>();
        // Gets the same newest instance that is returned below.
        dayNight.InitLate(renderedLevels[renderedLevels.Count - 1]);

        return renderedLevels[renderedLevels.Count - 1];
    }

    /// <summary>
    /// Does nothing when one or no instance remains, so CreateLevel's last-entry lookups still find
    /// an element once a level exists.
    /// </summary>
    public void DeleteLevel()
    {
        if (renderedLevels.Count > 1)
        {
            // The list entry goes at once, while Unity destroys the object at the end of the
            // frame. The list and scene agree again after that frame.
            Destroy(renderedLevels[0]);
            renderedLevels.RemoveAt(0);
        }
    }
}
