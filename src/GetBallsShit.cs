/*
 * Pocket trigger: an entering cue ball is stopped and CamPos goes to place mode, while a numbered
 * ball is scored on CamPos and destroyed.
 */
using UnityEngine;

public class GetBallsShit : MonoBehaviour {
	
void OnTriggerEnter (Collider other) {
if (other.tag == "MainBall") {
other.rigidbody.velocity = Vector3.zero;
GameObject.Find("CamPos").SendMessage("PlaceMode", true, SendMessageOptions.DontRequireReceiver);
}else if(other.tag == "Ball"){
GameObject.Find("CamPos").SendMessage("AddGoal", SendMessageOptions.DontRequireReceiver);
Destroy(other.gameObject);
}
}
	
}
