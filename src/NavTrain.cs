using UnityEngine;

/// <summary>
/// Drives the train's rigidbody from nav point to nav point round the line.
/// </summary>
public class NavTrain : MonoBehaviour
{
	public Transform[] navPoints;
	
	public int cnp = 0;
	public int npInc = 1;
	
	public float maxSpeedMult = 0;
	public float maxBrakeFrictionMult = 0;
	public bool boostEnabled = false;
	
	const float maxSpeed = 8;
	const float acceleration = 4;
	const float brakeFriction = 10;
	
	float speed = 0;
	
	void FixedUpdate()
	{
		int count = navPoints.Length;
		cnp = (cnp % count + count) % count;
		// The point counts as reached within one step's travel, or 1 unit.
		if(Vector3.Distance(transform.position, navPoints[cnp].position) < Mathf.Max(speed * Time.deltaTime, 1))
		{
			cnp = ((cnp + npInc) % count + count) % count;
		}
		
		float topSpeed = maxSpeed * maxSpeedMult;
		if(boostEnabled)
		{
			topSpeed *= 2;
		}
		if(speed < topSpeed)
		{
			speed = Mathf.Min(speed + acceleration * Time.deltaTime, topSpeed);
		}else{
			speed = Mathf.Max(speed - acceleration * Time.deltaTime, topSpeed);
		}
		speed = Mathf.Max(speed - brakeFriction * maxBrakeFrictionMult * Time.deltaTime, 0);
		
		rigidbody.velocity = (navPoints[cnp].position - transform.position).normalized * speed;
	}
}
