/*
 * Empty MonoBehaviour subclass that adds nothing to Unity's base class.
 */
using UnityEngine;

public class WBMonoBehaviour : MonoBehaviour {
}
