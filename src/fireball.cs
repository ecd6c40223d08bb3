using UnityEngine;

public class fireball : MonoBehaviour {
	
	private GameObject Go_root;
	// Use this for initialization
	void Start () {
		Go_root = GameObject.Find("UI Root");
	}
	
	
	void OnTriggerExit(Collider other) {
		// Exit only reacts to colliders whose names start with "Cube". Any collision enter
		// triggers NextFloor regardless of name.
		if(other.name.StartsWith("Cube"))
		{
			print(other.name);
			GlobalClass.SearchClass.str_colliderName = other.name;
			Go_root.SendMessage("NextFloor");
		}
	}
	void OnCollisionEnter(Collision collision) {
		// this will check and see what the ball has hit
		GlobalClass.SearchClass.str_colliderName = collision.collider.name;
		Go_root.SendMessage("NextFloor");
	}
}
