/*
 * Holds three private float fields, and no code here reads or writes them.
 */
using UnityEngine;

public class Speedcalculation : MonoBehaviour {

    float Speed;
	float velocity;
	float Time;
}
