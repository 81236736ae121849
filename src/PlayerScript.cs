/*
 * Turns four particle effects on while the Rigidbody moves at 3 units per second or faster, and
 * off below that, by switching their maximum particle count between 1000 and 0 every frame.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	Rigidbody rbody;
	public ParticleSystem ps1;
	public ParticleSystem ps2;
	public ParticleSystem ps3;
	public ParticleSystem ps4;

	void Start () {
		rbody = GetComponent<Rigidbody> ();
	}


	void Update () {

		if (rbody.velocity.magnitude >= 3) {
			ps1.maxParticles = 1000;
			ps2.maxParticles = 1000;
			ps3.maxParticles = 1000;
			ps4.maxParticles = 1000;      
		}else{
			ps1.maxParticles = 0;
			ps2.maxParticles = 0;
			ps3.maxParticles = 0;
			ps4.maxParticles = 0;      
		}

	}

}
