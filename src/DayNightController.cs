/*
 * Picks scene colours for a time of day and paints them onto background sprites, ground pieces and
 * dust particle systems. GetMarsDayMinutes turns the current UTC time into a position in a
 * 1480-minute cycle. InitLate, the only entry point, shifts that value, picks a fixed palette or a
 * straight-line blend between two of the four palettes (noon, evening, night, morning), and then
 * writes the eight resulting colours onto assigned fields, objects found by name or tag, and
 * children of the given level. dayMinutes and currentLevel are overwritten on each call, so
 * calling InitLate again repaints the scene for the time at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Day night controller.
/// Contains all colors array and change all materials colors as day night.
/// </summary>
public class DayNightController : MonoBehaviour {

	/// <summary>
	/// The mountain1 GameObject from scene.
	/// </summary>
	public GameObject mountain1;

	/// <summary>
	/// The mountain2 GameObject from scene.
	/// </summary>
	public GameObject mountain2;

	/// <summary>
	/// The mountain3 GameObject from scene.
	/// </summary>
	public GameObject mountain3;

	/// <summary>
	/// The ground back bottom game object.
	/// This GameObject is a ground in the back mountains and it has below color of ground.
	/// </summary>
	public GameObject groundBackBottom;

	/// <summary>
	/// The ground back top game object.
	/// This GameObject is a ground in the back mountains and it has top color of ground.
	/// </summary>
	public GameObject groundBackTop;

	/// <summary>
	/// Particles when robot`s x velocity is zero.
	/// </summary>
	public GameObject stoneDustPS;

	/// <summary>
	/// Small particle will be spawn for underground spiky and ground sides.
	/// </summary>
	public GameObject stoneDustSmallPS;

	/// <summary>
	/// The noon colors.
	/// </summary>
	private Dictionary<string, Color> noonColors = new Dictionary<string, Color> {
		{ "backgroundColor", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "mountain1Color", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "mountain2Color", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "mountain3Color", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "groundBackBottomColor", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "groundBackTopColor", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "groundColor", new Color(255f/255f, 255f/255f, 255f/255f) },
		{ "groundFrontColor", new Color(255f/255f, 255f/255f, 255f/255f) },
	};

	/// <summary>
	/// The evening colors.
	/// </summary>
	private Dictionary<string, Color> eveningColors = new Dictionary<string, Color> {
		{ "backgroundColor", new Color(117f/255f, 122f/255f, 245f/255f) },
		{ "mountain1Color", new Color(103f/255f, 109f/255f, 255f/255f) },
		{ "mountain2Color", new Color(89f/255f, 94f/255f, 255f/255f) },
		{ "mountain3Color", new Color(107f/255f, 112f/255f, 255f/255f) },
		{ "groundBackBottomColor", new Color(107f/255f, 112f/255f, 255f/255f) },
		{ "groundBackTopColor", new Color(107f/255f, 112f/255f, 255f/255f) },
		{ "groundColor", new Color(219f/255f, 220f/255f, 255f/255f) },
		{ "groundFrontColor", new Color(219f/255f, 220f/255f, 255f/255f) },
	};

	/// <summary>
	/// The night colors.
	/// </summary>
	private Dictionary<string, Color> nightColors = new Dictionary<string, Color> {
		{ "backgroundColor", new Color(40f/255f, 45f/255f, 184f/255f) },
		{ "mountain1Color", new Color(16f/255f, 0f/255f, 120f/255f) },
		{ "mountain2Color", new Color(13f/255f, 0f/255f, 96f/255f) },
		{ "mountain3Color", new Color(27f/255f, 22f/255f, 129f/255f) },
		{ "groundBackBottomColor", new Color(27f/255f, 22f/255f, 129f/255f) },
		{ "groundBackTopColor", new Color(27f/255f, 22f/255f, 129f/255f) },
		{ "groundColor", new Color(151f/255f, 75f/255f, 243f/255f) },
		{ "groundFrontColor", new Color(133f/255f, 48f/255f, 205f/255f) },
	};

	/// <summary>
	/// The morning colors.
	/// </summary>
	private Dictionary<string, Color> morningColors = new Dictionary<string, Color> {
		{ "backgroundColor", new Color(229f/255f, 189f/255f, 234f/255f) },
		{ "mountain1Color", new Color(239f/255f, 174f/255f, 174f/255f) },
		{ "mountain2Color", new Color(239f/255f, 174f/255f, 174f/255f) },
		{ "mountain3Color", new Color(239f/255f, 174f/255f, 174f/255f) },
		{ "groundBackBottomColor", new Color(239f/255f, 174f/255f, 174f/255f) },
		{ "groundBackTopColor", new Color(239f/255f, 174f/255f, 174f/255f) },
		{ "groundColor", new Color(217f/255f, 193f/255f, 137f/255f) },
		{ "groundFrontColor", new Color(236f/255f, 206f/255f, 128f/255f) },
	};

	/// <summary>
	/// The day minutes for mars time.
	/// </summary>
	private float dayMinutes;

	/// <summary>
	/// The level.
	/// currentLevel to apply foreground layers color in canyon level or none light color levels.
	/// </summary>
	private GameObject currentLevel;

	/// <summary>
	/// Gets the mars day minutes.
	/// </summary>
	/// <returns>The mars day minutes.</returns>
	public float GetMarsDayMinutes() {
		// TimeZone.ToUniversalTime converts the local DateTime.Now to UTC, so players in different
		// time zones at the same moment get the same cycle position.
		TimeZone localZone = TimeZone.CurrentTimeZone;
		// new DateTime() is midnight of year 1, so ts is the whole UTC time elapsed since then.
		TimeSpan ts = localZone.ToUniversalTime( DateTime.Now ) - new DateTime();
		// The modulo keeps the result in [0, 1480); for example, a total of 3000 minutes gives
		// 3000 % 1480 = 40.
		return (float)(ts.TotalMinutes % 1480);
	}

	/// <summary>
	/// Init the specified level.
	/// </summary>
	/// <param name="level">Level.</param>
	public void InitLate(GameObject level) {
		currentLevel = level;
		// The 1010 offset shifts the cycle, and the second modulo wraps it back into range; for
		// example, raw 500 becomes 1510 % 1480 = 30, which is noon, and raw 0 becomes 1010, which
		// is night.
		dayMinutes = (GetMarsDayMinutes() + 1010) % 1480;

		// These are declared without values; every branch of the if chain below assigns all eight,
		// which C# definite assignment requires before they are applied.
		Color skyColor; 
		Color mountain1Color;
		Color mountain2Color;
		Color mountain3Color;
		Color groundBackBottomColor;
		Color groundBackTopColor;
		Color groundColor;
		Color groundFrontColor;

		// The bands are: [0,740) noon, [740,815] noon to evening, (815,890) evening to night,
		// [890,1330) night, [1330,1405] night to morning, and (1405,1480) morning to noon. Each
		// blend spans 75 minutes, so the colour changes without jumps all the way round, including
		// the wrap from 1479 back to 0.
		if (dayMinutes < 740) {
			skyColor = noonColors ["backgroundColor"];
			mountain1Color = noonColors ["mountain1Color"];
			mountain2Color = noonColors ["mountain2Color"];
			mountain3Color = noonColors ["mountain3Color"];
			groundBackBottomColor = noonColors ["groundBackBottomColor"];
			groundBackTopColor = noonColors ["groundBackTopColor"];
			groundColor = noonColors ["groundColor"];
			groundFrontColor = noonColors ["groundFrontColor"];
		} else if (dayMinutes < 890) {
			// In the upper half of this band, the colour runs from evening at 815 to night at 890.
			if (dayMinutes > 815) {
				// This counts back from night by the remaining minutes: at 890 the offset is zero
				// and the result is night, and at 815 the full difference is removed and the
				// result is evening. Unity Color arithmetic works on each component, and alpha
				// stays 1 because every palette alpha is 1.
				skyColor = nightColors ["backgroundColor"] - (nightColors ["backgroundColor"] - eveningColors ["backgroundColor"]) / 75 * (890 - dayMinutes);
				mountain1Color = nightColors ["mountain1Color"] - (nightColors ["mountain1Color"] - eveningColors ["mountain1Color"]) / 75 * (890 - dayMinutes);
				mountain2Color = nightColors ["mountain2Color"] - (nightColors ["mountain2Color"] - eveningColors ["mountain2Color"]) / 75 * (890 - dayMinutes);
				mountain3Color = nightColors ["mountain3Color"] - (nightColors ["mountain3Color"] - eveningColors ["mountain3Color"]) / 75 * (890 - dayMinutes);
				groundBackBottomColor = nightColors ["groundBackBottomColor"] - (nightColors ["groundBackBottomColor"] - eveningColors ["groundBackBottomColor"]) / 75 * (890 - dayMinutes);
				groundBackTopColor = nightColors ["groundBackTopColor"] - (nightColors ["groundBackTopColor"] - eveningColors ["groundBackTopColor"]) / 75 * (890 - dayMinutes);
				groundColor = nightColors ["groundColor"] - (nightColors ["groundColor"] - eveningColors ["groundColor"]) / 75 * (890 - dayMinutes);
				groundFrontColor = nightColors ["groundFrontColor"] - (nightColors ["groundFrontColor"] - eveningColors ["groundFrontColor"]) / 75 * (890 - dayMinutes);
			} else {
				// The colour moves forward from noon by (dayMinutes - 740)/75 of the gap to
				// evening. For example, at 777.5 the sky red is 1 + (117/255 - 1) * 0.5 = 186/255.
				skyColor = noonColors ["backgroundColor"] + (eveningColors ["backgroundColor"] - noonColors ["backgroundColor"]) / 75 * (dayMinutes - 740);
				mountain1Color = noonColors ["mountain1Color"] + (eveningColors ["mountain1Color"] - noonColors ["mountain1Color"]) / 75 * (dayMinutes - 740);
				mountain2Color = noonColors ["mountain2Color"] + (eveningColors ["mountain2Color"] - noonColors ["mountain2Color"]) / 75 * (dayMinutes - 740);
				mountain3Color = noonColors ["mountain3Color"] + (eveningColors ["mountain3Color"] - noonColors ["mountain3Color"]) / 75 * (dayMinutes - 740);
				groundBackBottomColor = noonColors ["groundBackBottomColor"] + (eveningColors ["groundBackBottomColor"] - noonColors ["groundBackBottomColor"]) / 75 * (dayMinutes - 740);
				groundBackTopColor = noonColors ["groundBackTopColor"] + (eveningColors ["groundBackTopColor"] - noonColors ["groundBackTopColor"]) / 75 * (dayMinutes - 740);
				groundColor = noonColors ["groundColor"] + (eveningColors ["groundColor"] - noonColors ["groundColor"]) / 75 * (dayMinutes - 740);
				groundFrontColor = noonColors ["groundFrontColor"] + (eveningColors ["groundFrontColor"] - noonColors ["groundFrontColor"]) / 75 * (dayMinutes - 740);
			}
		} else if (dayMinutes < 1330) {
			// This is the night plateau; the night palette is used unchanged until minute 1330.
			skyColor = nightColors ["backgroundColor"];
			mountain1Color = nightColors ["mountain1Color"];
			mountain2Color = nightColors ["mountain2Color"];
			mountain3Color = nightColors ["mountain3Color"];
			groundBackBottomColor = nightColors ["groundBackBottomColor"];
			groundBackTopColor = nightColors ["groundBackTopColor"];
			groundColor = nightColors ["groundColor"];
			groundFrontColor = nightColors ["groundFrontColor"];
		} else if (dayMinutes > 1405) {
			// Near the end of the cycle, the colour approaches noon as dayMinutes nears 1480. At
			// 1405 it is fully morning, and at 1480, which wraps to 0, it meets the noon plateau.
			skyColor = noonColors ["backgroundColor"] - (noonColors ["backgroundColor"] - morningColors ["backgroundColor"]) / 75 * (1480 - dayMinutes);
			mountain1Color = noonColors ["mountain1Color"] - (noonColors ["mountain1Color"] - morningColors ["mountain1Color"]) / 75 * (1480 - dayMinutes);
			mountain2Color = noonColors ["mountain2Color"] - (noonColors ["mountain2Color"] - morningColors ["mountain2Color"]) / 75 * (1480 - dayMinutes);
			mountain3Color = noonColors ["mountain3Color"] - (noonColors ["mountain3Color"] - morningColors ["mountain3Color"]) / 75 * (1480 - dayMinutes);
			groundBackBottomColor = noonColors ["groundBackBottomColor"] - (noonColors ["groundBackBottomColor"] - morningColors ["groundBackBottomColor"]) / 75 * (1480 - dayMinutes);
			groundBackTopColor = noonColors ["groundBackTopColor"] - (noonColors ["groundBackTopColor"] - morningColors ["groundBackTopColor"]) / 75 * (1480 - dayMinutes);
			groundColor = noonColors ["groundColor"] - (noonColors ["groundColor"] - morningColors ["groundColor"]) / 75 * (1480 - dayMinutes);
			groundFrontColor = noonColors ["groundFrontColor"] - (noonColors ["groundFrontColor"] - morningColors ["groundFrontColor"]) / 75 * (1480 - dayMinutes);
		} else {
			// The remaining range is [1330,1405]: at 1330 the colour is night, and at 1405 it is
			// morning, matching where the previous branch starts.
			skyColor = nightColors ["backgroundColor"] + (morningColors ["backgroundColor"] - nightColors ["backgroundColor"]) / 75 * (dayMinutes - 1330);
			mountain1Color = nightColors ["mountain1Color"] + (morningColors ["mountain1Color"] - nightColors ["mountain1Color"]) / 75 * (dayMinutes - 1330);
			mountain2Color = nightColors ["mountain2Color"] + (morningColors ["mountain2Color"] - nightColors ["mountain2Color"]) / 75 * (dayMinutes - 1330);
			mountain3Color = nightColors ["mountain3Color"] + (morningColors ["mountain3Color"] - nightColors ["mountain3Color"]) / 75 * (dayMinutes - 1330);
			groundBackBottomColor = nightColors ["groundBackBottomColor"] + (morningColors ["groundBackBottomColor"] - nightColors ["groundBackBottomColor"]) / 75 * (dayMinutes - 1330);
			groundBackTopColor = nightColors ["groundBackTopColor"] + (morningColors ["groundBackTopColor"] - nightColors ["groundBackTopColor"]) / 75 * (dayMinutes - 1330);
			groundColor = nightColors ["groundColor"] + (morningColors ["groundColor"] - nightColors ["groundColor"]) / 75 * (dayMinutes - 1330);
			groundFrontColor = nightColors ["groundFrontColor"] + (morningColors ["groundFrontColor"] - nightColors ["groundFrontColor"]) / 75 * (dayMinutes - 1330);
		}

		// Sky, FrontBottom, RobotDustParticleSystem and DustParticle are looked up by name and
		// used without a null check. GameObject.Find only returns active objects, so these must be
		// active in the scene when InitLate runs.
		GameObject.Find ("Sky").GetComponent<SpriteRenderer>().color = skyColor;
		GameObject.Find ("FrontBottom").GetComponent<SpriteRenderer>().color = groundFrontColor;
		// All dust particle systems share groundColor, so their particles match the ground colour.
		GameObject.Find ("RobotDustParticleSystem").GetComponent<ParticleSystem>().startColor = groundColor;
		stoneDustPS.GetComponent<ParticleSystem>().startColor = groundColor;
		stoneDustSmallPS.GetComponent<ParticleSystem>().startColor = groundColor;
		GameObject.Find ("DustParticle").GetComponent<ParticleSystem>().startColor = groundColor;

		// The five assigned fields are used directly, so they and their SpriteRenderer components
		// must be set before this runs.
		mountain1.GetComponent<SpriteRenderer>().color = mountain1Color;
		mountain2.GetComponent<SpriteRenderer>().color = mountain2Color;
		mountain3.GetComponent<SpriteRenderer>().color = mountain3Color;
		groundBackBottom.GetComponent<SpriteRenderer>().color = groundBackBottomColor;
		groundBackTop.GetComponent<SpriteRenderer>().color = groundBackTopColor;

		// Every object tagged Lands may be a container; iterating a Transform visits only its
		// direct children, and each child must have a SpriteRenderer.
		GameObject[] lands = GameObject.FindGameObjectsWithTag ("Lands");
		foreach(GameObject land in lands) {
			foreach (Transform child in land.transform)
			{
				child.GetComponent <SpriteRenderer>().color = groundColor;
			}
		}
		// Canyons is optional: the Transform's implicit bool check skips the loop when the level
		// has no child with that name.
		if (level.transform.FindChild ("Canyons")) {
			foreach (Transform child in level.transform.FindChild("Canyons"))
			{
				child.GetComponent <SpriteRenderer>().color = groundColor;
			}
		}

		// Each mountain manager is searched for across the whole scene, not under the level, and
		// is painted only if it is found. Its children get the same colour as the matching
		// mountain field.
		if (GameObject.Find ("Mountain1Manager")) {
			foreach (Transform child in GameObject.Find ("Mountain1Manager").transform)
			{
				child.GetComponent <SpriteRenderer>().color = mountain1Color;
			}
		}
		if (GameObject.Find ("Mountain2Manager")) {
			foreach (Transform child in GameObject.Find ("Mountain2Manager").transform)
			{
				child.GetComponent <SpriteRenderer>().color = mountain2Color;
			}
		}
		if (GameObject.Find ("Mountain3Manager")) {
			foreach (Transform child in GameObject.Find ("Mountain3Manager").transform)
			{
				child.GetComponent <SpriteRenderer>().color = mountain3Color;
			}
		}
		// Pieces under GroundBackManager get the bottom colour rather than the top colour, and
		// only when the level has a child with that name.
		if (level.transform.FindChild ("GroundBackManager")) {
			foreach (Transform child in level.transform.FindChild("GroundBackManager"))
			{
				child.GetComponent <SpriteRenderer>().color = groundBackBottomColor;
			}
		}
	}
}
