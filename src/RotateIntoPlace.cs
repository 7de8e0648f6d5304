/*
 * Each frame smooth-damps the local Z angle from 270 toward 360, so the object swings a quarter
 * turn into place.
 */
using UnityEngine;

public class RotateIntoPlace : MonoBehaviour {
	
	float _angle = 270;
	float angleSpeed;
	float targetAngle = 360;	
    public float timer = 2.0f;
    
	void Start () {

	}
	
	void Update () {
		this._angle = Mathf.SmoothDamp(this._angle, this.targetAngle, ref this.angleSpeed, Time.deltaTime*20);
		transform.localEulerAngles = new Vector3(0, 0, this._angle);		
	}
}
