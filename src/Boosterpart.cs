/*
 * Booster piece that plays its clip once when started. While enemycarMovement.InboostHited or
 * trigCheck.ThiefHitted is set, it tumbles and flies off. Once those flags and
 * carControlls.justhitted clear, it hands control back to enemycarMovement and deactivates itself.
 */
using UnityEngine;

public class Boosterpart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		GetComponent<AudioSource>().enabled=true;
		GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
	}
	
	Vector3 temForward;
	// Update is called once per frame
	void Update () {
		
		
		if(enemycarMovement.InboostHited || trigCheck.ThiefHitted)
		{
			// The target is recomputed from the current rotation every frame, so the Slerp keeps
			// turning it, by up to 80° on x and 40° on z ahead, while the hit lasts.
			temForward=transform.rotation.eulerAngles;
			temForward.x+=80f;
			
			temForward.z+=40f;
			
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(temForward),Time.deltaTime*2f);
			
			GetComponent<BoxCollider>().isTrigger=true;
			rigidbody.velocity=new Vector3(150,21,0);			
			
			
		}
		else
		{
			
				// Cleanup also waits for carControlls.justhitted to clear, not just the hit flags.
				if(!carControlls.justhitted)
				{
					GetComponent<enemycarMovement>().enabled=true;
					GetComponent<AudioSource>().enabled=false;
					GetComponent<Boosterpart>().enabled=false;
				GetComponent<BoxCollider>().isTrigger=false;
				
				 
					gameObject.SetActive(false);
				transform.position = new Vector3(transform.position.x,0, transform.position.z);
				  }
			
			
		}
	}
}
