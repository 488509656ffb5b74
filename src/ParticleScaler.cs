/*
 * Scales the start size, start speed and gravity of every child particle system by one factor. It
 * always multiplies the values captured on the first SetScale call, so repeated calls do not
 * compound.
 */
using UnityEngine;

public class ParticleScaler : MonoBehaviour {

	ParticleSystem[]	_particleSystem;
	float[]  			_sourceScale;
	float[]  			_sourceSpeed;
	float[]				_gravityModifier;

	float				_scale = 1f;

	void Init() {

		_particleSystem	= GetComponentsInChildren<ParticleSystem>();
		_sourceScale	= new float[_particleSystem.Length];
		_sourceSpeed	= new float[_particleSystem.Length];
		_gravityModifier= new float[_particleSystem.Length];

		for(int i=0; i<_particleSystem.Length; i++) {
			_sourceScale[i]		= _particleSystem[i].startSize;
			_sourceSpeed[i]		= _particleSystem[i].startSpeed;
			_gravityModifier[i]	= _particleSystem[i].gravityModifier;
		}
	}
	
	public void SetScale(float scale) {

		if(_particleSystem == null) {
			Init();
		}

		// Unchanged factors are skipped. Because _scale starts at 1, a first call with 1 captures
		// the source values but writes nothing.
		if(_scale != scale) {
			_scale = scale;

			for(int i=0; i<_particleSystem.Length; i++) {
				_particleSystem[i].startSize 	= _sourceScale[i] * _scale;
				_particleSystem[i].startSpeed	= _sourceSpeed[i] * _scale;
				_particleSystem[i].gravityModifier	= _gravityModifier[i] * _scale;
			}
		}
	}
}
