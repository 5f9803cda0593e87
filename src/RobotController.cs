using UnityEngine;

/// <summary>
/// The robot.
/// </summary>
public class RobotController : MonoBehaviour
{
    /// <summary>
    /// 1 while the ending story holds the robot's shadow on the ground.
    /// </summary>
    public int isShadowGrounded;
}
