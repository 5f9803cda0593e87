/*
 * Restarts the linked controller's rock timetable through StartTime whenever a collider tagged
 * Robot enters this object's 2D trigger.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

public class Level30StartTime : MonoBehaviour
{
    public Level30Controller level30Controller;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Robot"))
        {
            level30Controller.StartTime();
        }
    }
}
