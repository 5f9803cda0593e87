/*
 * Releases a fixed sequence of 37 kinematic rocks, each at its own delay after a start time that
 * StartTime records from Time.time. Update does nothing while that time is still zero. Once it is
 * set, Update checks the even rocks and then calls UpdateOddRocks for the odd ones, so both groups
 * share one startTime and one pass per frame. A rock is let go by switching its Rigidbody2D to
 * dynamic and giving it a single push toward negative x and negative y. After that its kinematic
 * check fails, so it is never pushed again. The last release, rock35, comes about 6.2 seconds
 * after the start.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Drops rocks on a timetable that starts when StartTime is called. Even-numbered rocks are handled
/// in Update and odd-numbered ones in UpdateOddRocks. Each rock is released once when its delay
/// runs out, and the kinematic flag marks rocks still waiting.
/// </summary>
public class Level30Controller : MonoBehaviour
{
    /// <summary>
    /// Every rock field from rock0 to rock36 is read once StartTime has run, so each must be
    /// assigned and carry a Rigidbody2D. A missing one throws at its block on every frame, and the
    /// rocks checked after it in that pass never release. Each rock should also start kinematic,
    /// because a rock that is already dynamic is skipped and never gets the push.
    /// </summary>
    public GameObject rock0;
    public GameObject rock1;
    public GameObject rock2;
    public GameObject rock3;
    public GameObject rock4;
    public GameObject rock5;
    public GameObject rock6;
    public GameObject rock7;
    public GameObject rock8;
    public GameObject rock9;
    public GameObject rock10;
    public GameObject rock11;
    public GameObject rock12;
    public GameObject rock13;
    public GameObject rock14;
    public GameObject rock15;
    public GameObject rock16;
    public GameObject rock17;
    public GameObject rock18;
    public GameObject rock19;
    public GameObject rock20;
    public GameObject rock21;
    public GameObject rock22;
    public GameObject rock23;
    public GameObject rock24;
    public GameObject rock25;
    public GameObject rock26;
    public GameObject rock27;
    public GameObject rock28;
    public GameObject rock29;
    public GameObject rock30;
    public GameObject rock31;
    public GameObject rock32;
    public GameObject rock33;
    public GameObject rock34;
    public GameObject rock35;
    public GameObject rock36;
    
    /// <summary>
    /// Zero means not started, because Update tests startTime &gt; 0. A StartTime call made while
    /// Time.time is still 0 therefore leaves the sequence unstarted.
    /// </summary>
    private float startTime = 0;

    /// <summary>
    /// Extra delay added to every odd-numbered rock in UpdateOddRocks, so it shifts that whole
    /// group at once.
    /// </summary>
    private float oddRockDelay = 0.3f;

    /// <summary>
    /// Calling this again moves the start forward. Rocks already released stay dynamic, while those
    /// still kinematic are rescheduled from the new time.
    /// </summary>
    public void StartTime()
    {
        startTime = Time.time;
    }

    private void Update()
    {
        // Nothing happens, and UpdateOddRocks is not called, until StartTime has run.
        if (startTime > 0) 
        {
            // The time test is nested inside the kinematic test, so the push happens only on the
            // frame the rock is released. Delays compare with a strict <, so a rock goes on the
            // first frame whose Time.time is past its threshold, which can be up to one frame
            // late.
            if (rock0.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime < Time.time) {
		        rock0.GetComponent<Rigidbody2D>().isKinematic = false;
		        // AddForce with no mode acts as a force for this one call only, so the rock gets a
		        // brief nudge of (-40, -50) and then moves under physics alone.
		        rock0.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock2.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock2 waits 0.9 seconds. Counting the odd group, the order so far is rock0 at 0,
    	        // rock1 at 0.5 and rock2 at 0.9.
    	        if (startTime + 0.9f < Time.time) {
		        rock2.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock2.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock4.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 1.5f < Time.time) {
		        rock4.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock4.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock6.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock6 uses 1.4 seconds, so it drops 0.1 seconds before rock4 even though it
    	        // comes later in the list. rock3's 1.1 + 0.3 puts it at the same mark.
    	        if (startTime + 1.4f < Time.time) {
		        rock6.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock6.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock8.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 2.1f < Time.time) {
		        rock8.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock8.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock10.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock10 and rock12 both use startTime + 2.4f, so they are released in the same
    	        // frame.
    	        if (startTime + 2.4f < Time.time) {
		        rock10.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock10.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock12.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 2.4f < Time.time) {
		        rock12.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock12.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock14.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.1f < Time.time) {
		        rock14.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock14.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock16.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.3f < Time.time) {
		        rock16.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock16.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock18.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock18 at 3.0 seconds drops before rock14 at 3.1 and rock16 at 3.3.
    	        if (startTime + 3f < Time.time) {
		        rock18.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock18.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock20.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.1f < Time.time) {
		        rock20.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock20.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock22.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // From rock22 on, each even delay is written as a base plus an extra offset,
    	        // mostly 1.7. Here 2.6 + 1.7 gives 4.3 seconds.
    	        if (startTime + 2.6f + 1.7f < Time.time) {
		        rock22.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock22.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock24.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // 2.7 + 1.7 gives 4.4 seconds, 0.1 after rock22.
    	        if (startTime + 2.7f + 1.7f < Time.time) {
		        rock24.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock24.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock26.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock26, rock28 and rock30 follow at 4.6, 4.8 and 4.85 seconds.
    	        if (startTime + 2.9f + 1.7f < Time.time) {
		        rock26.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock26.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock28.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.1f + 1.7f < Time.time) {
		        rock28.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock28.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock30.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.15f + 1.7f < Time.time) {
		        rock30.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock30.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock32.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // This block adds 2.1 instead of 1.7, giving 5.35 seconds. That is later than
    	        // rock34's 3.5 + 1.7 = 5.2 seconds just below, so rock34 falls first.
    	        if (startTime + 3.25f + 2.1f < Time.time) {
		        rock32.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock32.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock34.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.5f + 1.7f < Time.time) {
		        rock34.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock34.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock36.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // 4.4 + 1.7 = 6.1 seconds makes rock36 the last even rock, 0.1 seconds before
    	        // rock35 ends the sequence.
    	        if (startTime + 4.4f + 1.7f < Time.time) {
		        rock36.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock36.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            // This call is made only inside the started branch, which is what keeps the odd rocks
            // waiting as well, since UpdateOddRocks has no start check of its own.
            UpdateOddRocks();
        }
    }
    
    /// <summary>
    /// The odd rocks follow the same release pattern as the even ones, but each delay adds
    /// oddRockDelay. Raising it by 0.1 moves all 18 odd rocks 0.1 seconds later without touching
    /// the even ones. Because the field is private and not marked for serialization, it can only be
    /// changed in code.
    /// </summary>
    private void UpdateOddRocks()
    {
        if (rock1.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // With oddRockDelay = 0.3, rock1 drops 0.5 seconds after the start.
    	        if (startTime + oddRockDelay + 0.2f < Time.time) {
		        rock1.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock1.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock3.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 1.1f + oddRockDelay < Time.time) {
		        rock3.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock3.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock5.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 1.4f + oddRockDelay < Time.time) {
		        rock5.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock5.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock7.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // With oddRockDelay at 0.3, the odd releases so far fall at 0.5, 1.4, 1.7 and 2.2
    	        // seconds for rock1, rock3, rock5 and rock7.
    	        if (startTime + 1.9f + oddRockDelay < Time.time) {
		        rock7.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock7.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock9.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 2.1f + oddRockDelay < Time.time) {
		        rock9.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock9.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock11.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 2.4f + oddRockDelay < Time.time) {
		        rock11.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock11.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock13.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // 2.8 + 0.3 puts rock13 at about 3.1 seconds, the same moment as rock14 and
    	        // rock20.
    	        if (startTime + 2.8f + oddRockDelay < Time.time) {
		        rock13.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock13.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock15.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.1f + oddRockDelay < Time.time) {
		        rock15.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock15.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock17.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock17 and rock19 follow at 3.6 and 3.8 seconds.
    	        if (startTime + 3.3f + oddRockDelay < Time.time) {
		        rock17.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock17.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock19.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 3.5f + oddRockDelay < Time.time) {
		        rock19.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock19.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock21.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock21 uses 3.1 + oddRockDelay = 3.4 seconds, which is earlier than rock17 and rock19.
    	        if (startTime + 3.1f + oddRockDelay < Time.time) {
		        rock21.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock21.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock23.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // The odd group then pauses from 3.8 seconds until rock23 at 4.3 + 0.3 = 4.6
    	        // seconds, alongside rock26.
    	        if (startTime + 4.3f + oddRockDelay < Time.time) {
		        rock23.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock23.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock25.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 4.4f + oddRockDelay < Time.time) {
		        rock25.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock25.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock27.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 4.6f + oddRockDelay < Time.time) {
		        rock27.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock27.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock29.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // rock29 at 5.1 seconds and rock31 at about 5.5 fall either side of rock34's 5.2
    	        // and rock32's 5.35.
    	        if (startTime + 4.8f + oddRockDelay < Time.time) {
		        rock29.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock29.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock31.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // 5.2 is a double literal, so this comparison is done in double. With oddRockDelay =
    	        // 0.3, the delay is about 5.5 seconds.
    	        if (startTime + 5.2 + oddRockDelay < Time.time) {
		        rock31.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock31.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock33.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        if (startTime + 5.3f + oddRockDelay < Time.time) {
		        rock33.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock33.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
            
            if (rock35.GetComponent<Rigidbody2D>().isKinematic == true) {
    	        // 5.9 + 0.3 = 6.2 seconds makes rock35 the final release. After it every rock is
    	        // dynamic, and both methods only repeat their kinematic checks.
    	        if (startTime + 5.9f + oddRockDelay < Time.time) {
		        rock35.GetComponent<Rigidbody2D>().isKinematic = false;
		        rock35.GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, -50));
    	    }
            }
    }
}
