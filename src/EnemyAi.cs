/*
 * Drives the thief car each frame relative to the police car: its x speed is set from the police
 * car's x speed plus an offset chosen by the game state, and its z position eases between lanes
 * when trigCheck raises a move flag. Update does nothing while AllPaths.CamTargettoTheif or
 * camfollow.AssigingTask is set. Two coroutines reset shared state: resetTheif ends the catch-up
 * boost after 5 s, and stopSlerp ends a lane move after 0.3 s and clears trigCheck's side-car
 * flags.
 */
using UnityEngine;
using System.Collections;

public class EnemyAi : MonoBehaviour
{

    private float DistanceBtwnPoliceNtheif;
    private float randomSpeedForEnemy;
	public static EnemyAi mee;
	/// <summary>
	/// Set while the catch-up boost runs; it blocks every other speed branch until resetTheif
	/// clears it.
	/// </summary>
	private bool carisback;
	public float[] enemypos = { 4.584724f, 1.4f, -0.8068028f, -4.41527f };
	/// <summary>
	/// Target z for the current lane move, 3.5 units from the z where the move began.
	/// </summary>
	private float targetLaneZ;
	private bool makeitslerp;

    private void Start()
    {
        // Registers the static instance and hides the thief camera with its wpobstacle component
        // off; Update keeps that camera hidden every frame.
        mee = this;
        carControlls.mee.thiefCamera.GetComponent<wpobstacle>().enabled = false;
		carControlls.mee.thiefCamera.SetActive (false);
    }

	private IEnumerator resetTheif()
	{
		yield return new WaitForSeconds(5.0f);
		carisback = false;
		AllPaths.mee.theifbooster_go[AllPaths.ThiefNumber].SetActive(false);
	}

    


    void Update()
    {
		if (!AllPaths.CamTargettoTheif)
		{
			if (!camfollow.AssigingTask)
			{
				carControlls.mee.thiefCamera.SetActive(false);
				DistanceBtwnPoliceNtheif = Vector3.Distance(camfollow.mee.HeroCar.transform.position, gameObject.transform.position);
				// Fires when the thief is less than 1 unit ahead of the police car on x. It gets
				// 12 more than the police x speed and a timed boost; the hit sound and the
				// coroutine start on the first frame this holds, until the coroutine clears
				// carisback.
				if (gameObject.transform.position.x < camfollow.mee.HeroCar.gameObject.transform.position.x + 1)
				{
					print("go fast...");
					if (!carisback)
					{
						AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.smallhitting;
						AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.smallhitting);
						AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f;
						StartCoroutine("resetTheif");
					}
					carisback = true;
					AllPaths.mee.theifbooster_go[AllPaths.ThiefNumber].SetActive(true);
					rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 12, 0, 0);

				}

				else if (!carisback && multitouch.accelG == true && !carControlls.BoosterIs && camfollow.mee.HeroCar.transform.name != "playerCrashed")
				{

					// The offset is always negative and grows with the police car number, so the
					// police car closes in faster: 0.2–1.0 units/s slower for car 0, up to 2.0–2.5
					// for any number other than 0–4; a new value is drawn every frame this branch
					// runs.
					if (HighwayMenu.PoliceCarNumber == 0)
					{
						randomSpeedForEnemy = Random.Range(-1.0f, -0.2f);
					}

					else if (HighwayMenu.PoliceCarNumber == 1)
					{
						randomSpeedForEnemy = Random.Range(-1.5f, -0.5f);
					}

					else if (HighwayMenu.PoliceCarNumber == 2)
					{
						randomSpeedForEnemy = Random.Range(-1.8f, -0.8f);
					}

					else if (HighwayMenu.PoliceCarNumber == 3)
					{
						randomSpeedForEnemy = Random.Range(-2, -1.0f);
					}

					else if (HighwayMenu.PoliceCarNumber == 4)
					{
						randomSpeedForEnemy = Random.Range(-2.2f, -1.5f);
					}

					else
					{
						randomSpeedForEnemy = Random.Range(-2.5f, -2.0f);
					}


					// hittingBack takes priority and puts the thief 8 ahead with its booster
					// shown; otherwise an active touch booster makes the thief 20 slower than the
					// police car.
					if (carControlls.mee.hittingBack)
					{
						rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 8, 0, 0);
						AllPaths.mee.theifbooster_go[AllPaths.ThiefNumber].SetActive(true);
					}

					else if (multitouch.TouchBoosterEnable)
					{
						rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x - 20, 0, 0);
					}


					else
					{
						rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + randomSpeedForEnemy, 0, 0);
					}

				}

				else if (!carisback && carControlls.BoosterIs)
				{
					// A fixed x speed of 80, whatever the police car's speed.
					rigidbody.velocity = new Vector3(80, 0, 0);
				}


				else if (!carisback && camfollow.mee.HeroCar.transform.name == "playerCrashed")
				{
					// A police car whose object is named playerCrashed makes the thief pull 8
					// ahead.
					rigidbody.velocity = new Vector3(camfollow.mee.HeroCar.rigidbody.velocity.x + 8, 0, 0);
				}


				// A right move subtracts 3.5 on z; at or below -2.6 there is no lane to the right,
				// so the request becomes a left move handled below in the same frame. Example: z
				// 1.0 targets -2.5, while z -3.0 turns into a left move toward 0.5.
				if (trigCheck.Thiefmoveright)
				{
					if (transform.position.z > -2.6f)
					{
						// Each move starts its own stopSlerp, so easing stops 0.3 s later whether
						// or not targetLaneZ was reached.
						StartCoroutine("stopSlerp");
						targetLaneZ = transform.position.z - 3.5f;
						trigCheck.Thiefmoveright = false;
						makeitslerp = true;

					}

					else
					{
						trigCheck.Thiefmoveleft = true;
						trigCheck.Thiefmoveright = false;

					}


				}


				if (trigCheck.Thiefmoveleft)
				{
					StartCoroutine("stopSlerp");
					targetLaneZ = transform.position.z + 3.5f;
					trigCheck.Thiefmoveleft = false;
					makeitslerp = true;


				}

				if (makeitslerp) {
					// Eases toward the same x and y at targetLaneZ; t = deltaTime*5 is about 0.083
					// per frame at 60 fps.
					transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, transform.position.y,targetLaneZ), Time.deltaTime*5);
				
				}
			}
		}

    }




	private IEnumerator stopSlerp(){
		yield return new WaitForSeconds (0.3f);
		makeitslerp = false;
		trigCheck.rightSideCarThere = false;
		trigCheck.leftSideCarThere = false;

		}



}
