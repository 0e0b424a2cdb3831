/*
 * Holds a track segment's head and tail; PatternManager chains segments at head.
 */
using UnityEngine;

public class PatternScript : MonoBehaviour 
{

	public Transform head,tail;
}
