/*
 * Trigger volumes set static flags, shared by every instance, when a Player- or enemycars-tagged
 * collider enters them. The object's name picks the role: side triggers mark a lane occupied for
 * 0.2 seconds. Front triggers choose a move or a hit from the parent's z position and those side
 * flags. A hit hands the entering car from enemycarMovement to Boosterpart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Globals.Interface;
public class trigCheck : MonoBehaviour
{
	public static bool Thiefmoveleft;
	public static bool rightSideCarThere;
	public static bool leftSideCarThere;
	public static bool Thiefmoveright= false;
	public static bool ThiefHitted;
	/// <summary>
	/// Holds the last instance whose Start ran.
	/// </summary>
	public static trigCheck mee;
	void Start ()
	{
		mee = this;
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnTriggerEnter (Collider obj)
	{
		if (obj.gameObject.tag == "Player" || obj.gameObject.tag == "enemycars") {

			if (this.gameObject.name == "rightCheck") {
				rightSideCarThere = true;
				StartCoroutine ("resetValues");
			} 
		}
		if (obj.gameObject.tag == "Player" || obj.gameObject.tag == "enemycars") {
			if (this.gameObject.name == "leftCheck") {
				leftSideCarThere = true;
				StartCoroutine ("resetValues");
			} 
		}
		// Branches are tested in order, so at parent z 0 with the right lane free only
		// Thiefmoveright is set; with both lanes occupied, no branch fires.
		if (transform.parent.transform.position.z > -3.5f && rightSideCarThere == false && obj.gameObject.tag == "enemycars" && this.gameObject.name == "frontCheck") {

			Thiefmoveright = true;
		} else if (transform.parent.transform.position.z > 3.5f && obj.gameObject.tag == "enemycars" && this.gameObject.name == "frontCheck") {

			ThiefHitted = true;

			obj.gameObject.GetComponent<Boosterpart> ().enabled = true;

			obj.gameObject.GetComponent<enemycarMovement> ().enabled = false;
			StartCoroutine ("resetValuesAftertheifhitted");
		} else if (transform.parent.transform.position.z < 3.5f && leftSideCarThere == false && obj.gameObject.tag == "enemycars" && this.gameObject.name == "frontCheck") {
			Thiefmoveleft = true;
		} else if (transform.parent.transform.position.z < -2f && obj.gameObject.tag == "enemycars" && this.gameObject.name == "frontCheck") {
			ThiefHitted = true;
			obj.gameObject.GetComponent<Boosterpart> ().enabled = true;
			obj.gameObject.GetComponent<enemycarMovement> ().enabled = false;
			StartCoroutine ("resetValuesAftertheifhitted");


		} else if (obj.gameObject.tag == "enemycars" && this.gameObject.name == "frontCheck2") {
			ThiefHitted = true;

			obj.gameObject.GetComponent<Boosterpart> ().enabled = true;
			obj.gameObject.GetComponent<enemycarMovement> ().enabled = false;
			StartCoroutine ("resetValuesAftertheifhitted");
		}


	}

	/// <summary>
	/// Five seconds after a hit, clears the side and hit flags but leaves both move flags as they
	/// are.
	/// </summary>
	IEnumerator resetValuesAftertheifhitted ()
	{
		yield return new WaitForSeconds (5f);
			
		leftSideCarThere = false;
		rightSideCarThere = false;
		ThiefHitted = false;
	}

	IEnumerator resetValues ()
	{
		yield return new WaitForSeconds (.2f);

		leftSideCarThere = false;
		rightSideCarThere = false;
	}
}
