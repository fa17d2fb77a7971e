using UnityEngine;

public class OtherBall : MonoBehaviour
{
	public AudioClip Impact;
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision other)
	{
		float speed = rigidbody.velocity.magnitude;
		// Only balls tagged Ball or MainBall make a sound.
		if (other.gameObject.tag == "Ball" || other.gameObject.tag == "MainBall") {
			// Volume is one hundredth of speed, so a speed of 50 plays at 0.5.
			audio.PlayOneShot(Impact, speed * 0.01f);
		}
	}
	
}
