/*
 * Tumbles the object: it starts at random Euler angles and keeps turning toward a fresh random
 * target.
 */
using UnityEngine;

public class TrailturnScript : MonoBehaviour
{
	private float changeTicker = 0;
	float jumpAmount = 90;
	Quaternion targetRot = new Quaternion();
	Vector3 targetEul = new Vector3();
	void Start()
	{
		// These quaternion components are always overwritten in FixedUpdate before use, so only
		// targetEul drives the motion.
		targetRot.x = transform.rotation.x + Random.Range(-jumpAmount,jumpAmount);
		targetRot.y = transform.rotation.y + Random.Range(-jumpAmount,jumpAmount);
		targetRot.z = transform.rotation.z + Random.Range(-jumpAmount,jumpAmount);
		targetEul.x = Random.Range(0,360);
		targetEul.y = Random.Range(0,360);
		targetEul.z = Random.Range(0,360);
		transform.eulerAngles = targetEul;
	}
	
	void FixedUpdate(){
		// changeTicker starts at 0, so the first tick picks a target; Random.Range(0,2) on ints
		// gives 0 or 1, so later picks come every 21 or 22 ticks, each within 90 degrees either
		// way of the current angles.
		changeTicker--;
		if(changeTicker<0){
			changeTicker = 20+Random.Range(0,2);
			targetRot.x = transform.rotation.x + Random.Range(-jumpAmount,jumpAmount);
			targetRot.y = transform.rotation.y + Random.Range(-jumpAmount,jumpAmount);
			targetRot.z = transform.rotation.z + Random.Range(-jumpAmount,jumpAmount);
			targetEul.x = transform.eulerAngles.x + Random.Range(-jumpAmount,jumpAmount);
			targetEul.y = transform.eulerAngles.y + Random.Range(-jumpAmount,jumpAmount);
			targetEul.z = transform.eulerAngles.z + Random.Range(-jumpAmount,jumpAmount);
		}
		Quaternion currentRot = transform.rotation;
		// The target Euler angles are applied only to read them back as a quaternion; the slerp
		// then sets a rotation 10% of the way from the old one.
		transform.eulerAngles = targetEul;
		targetRot = transform.rotation;
		transform.rotation = Quaternion.Slerp(currentRot, targetRot, 0.1f);
	}
}
