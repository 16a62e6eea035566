/*
 * Gives a body random sideways dodges. A coroutine alternates a target x velocity with a second of
 * none, FixedUpdate steers toward it while holding the starting y velocity, and x stays within
 * boundery.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class EvasiveManover : MonoBehaviour {
	
	public float dadge;
	public float smooth;
	public Vector2 startwait;
	public Vector2 maneuverwait;
	public Vector2 maneuvertime;
		
	float currentspeed;
	float targetmaneuover;
	Rigidbody2D rb;
	public Boundery boundery;
	int[] directions = { -1, 1 };
	
	
	void Awake(){
		
	}
	
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		currentspeed = rb.velocity.y;
		StartCoroutine(Evade());
	}
	IEnumerator Evade()
	{
		yield return new WaitForSeconds(0.2f);
		while (true)
		{
			// The magnitude lies between 1 and dadge and the sign is random; for example, dadge 3
			// may give -2.4.
			targetmaneuover = Random.Range(1, dadge) * -directions[Random.Range(0, directions.Length)];

			yield return new WaitForSeconds(Random.Range(maneuvertime.x, maneuvertime.y));
			targetmaneuover = 0;
			yield return new WaitForSeconds(1);
					
		}
	}

	void FixedUpdate(){

		// Changes x velocity by at most smooth times the step on each physics step.
		float newManuover = Mathf.MoveTowards (rb.velocity.x, targetmaneuover, Time.deltaTime * smooth);
		rb.velocity = new Vector2(newManuover,currentspeed);

		rb.position = new Vector2 (Mathf.Clamp (rb.position.x, boundery.Xmin, boundery.Xmax),rb.position.y);
	}
	
}
