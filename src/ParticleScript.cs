/*
 * Emits one burst from the attached ParticleEmitter, stops further emission, then destroys its
 * object after about 100 fixed steps.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour
{
	
	private int life  = 100;
	// Single particle script for level completion
	
	
	
	void Start () 
	{
		GetComponent<ParticleEmitter>().Emit();
		GetComponent<ParticleEmitter>().minEmission = 0;
		GetComponent<ParticleEmitter>().maxEmission = 0;

	}
	
	
	void FixedUpdate () 
	{
		
		life -= 1;
		
		if(life < 0)
		{
			Destroy(gameObject);
		}
	}
}
