using UnityEngine;

public class OtherBall : MonoBehaviour
{
	public AudioClip Impact;
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision other)
	{
		float impulse = rigidbody.velocity.magnitude;
		// Only balls tagged Ball or MainBall make a sound.
		if (other.gameObject.tag == "Ball" || other.gameObject.tag == "MainBall") {
			// Volume is one hundredth of impulse, so a speed of 50 plays at 0.5.
			audio.PlayOneShot(Impact, impulse * 0.01f);
		}
	}
	
}
