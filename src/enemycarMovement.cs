using UnityEngine;

/// <summary>
/// On each traffic car: drives it along x at carControlls.EnemyCarSpeed. While the police booster
/// is on, the police car passes through traffic, and a car it strikes is handed to its Boosterpart,
/// which throws it while InboostHited is set.
/// </summary>
public class enemycarMovement : MonoBehaviour {
	public static bool InboostHited;

	void Update () {
		rigidbody.velocity = new Vector3(carControlls.EnemyCarSpeed, 0, 0);
	}

	void OnTriggerEnter (Collider obj) {
		if(obj.gameObject.tag == "Player" && carControlls.BoosterIs)
		{
			InboostHited = true;
			GetComponent<Boosterpart>().enabled = true;
			enabled = false;
		}
	}
}
