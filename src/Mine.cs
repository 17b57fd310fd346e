/*
 * Blows the mine up once when an object named SUV(Clone) hits it, spawning an explosion at the
 * contact point and removing the mine a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mine : MonoBehaviour {
	public Transform explosionPrefab;
	public bool exploded = false;
	
	public IEnumerator OnCollisionEnter ( Collision col  ){
		// The exploded flag stops further collisions during the one-second wait from spawning more
		// explosions.
		if ((exploded == false) && (col.gameObject.name == "SUV(Clone)")) {
			exploded = true;
			ContactPoint contact = col.contacts[0];
			// Turns the explosion so its up axis follows the surface normal at the first contact.
			Quaternion rot= Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos= contact.point;
			
			Instantiate(explosionPrefab, pos, rot);
			audio.Play();
			gameObject.transform.Translate(new Vector3(0,0.1f,0));
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
		}
	}
}
