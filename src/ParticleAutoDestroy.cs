/*
 * Destroys its game object once the attached particle system should have finished, plus half a
 * second.
 */
using UnityEngine;

public class ParticleAutoDestroy : MonoBehaviour 
{

	ParticleSystem _particleSystem;

	// Use this for initialization
	void Start () 
	{
		_particleSystem = GetComponent<ParticleSystem>();
		float time = Mathf.Max( _particleSystem.duration, _particleSystem.startLifetime ) + 0.5f;
		Destroy( this.gameObject, time );
	}
}
