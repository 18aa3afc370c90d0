/*
 * Marks the player car as crashed through PlayerCar_Script's static isCrashed whenever this object
 * collides with anything tagged "trafic".
 */
using dumperscript = PlayerCar_Script;
[System.Serializable]
public class drumcollision1 : UnityEngine.MonoBehaviour {

	public UnityEngine.AudioClip drumsound;
	
	public virtual void Start() {
		// Resources.Load returns null when no "MetalBarrelHit" asset sits in a Resources folder.
		drumsound = (UnityEngine.AudioClip)UnityEngine.Resources.Load("MetalBarrelHit");
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision ) {
		var contacts = collision.contacts;
		for (int i=0, n=contacts.Length; i<n; ++i) {
			// Several matching contacts just set the flag again.
			if(contacts[i].otherCollider.tag.Equals("trafic")) {
				dumperscript.isCrashed = true;
			}
		}
		
	}
	
	public virtual void Main() {
	}
}
