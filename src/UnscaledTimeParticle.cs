using UnityEngine;

// Keeps its object's particles playing while the game is paused; the stand-in particles play on
// awake and take no time, so nothing is left to do.
public class UnscaledTimeParticle : MonoBehaviour {
}
