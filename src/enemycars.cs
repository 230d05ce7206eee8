using UnityEngine;

/// <summary>
/// Traffic. While makeCarsGenerate is set, a free car from EnemyCars_go is put in a lane ahead of
/// the police car every timeIntrevalOnAccArj seconds; runOnce (set when the intro ends) lays out
/// the first cars once. Cars left far behind go back to the pool.
/// </summary>
public class enemycars : MonoBehaviour {
	public static enemycars mee;
	public static bool makeCarsGenerate;
	public float timeIntrevalOnAccArj = 2f;
	public bool runOnce;
	public GameObject[] EnemyCars_go;
	public float[] lanes = { 4.584724f, 1.4f, -0.8068028f, -4.41527f };
	public float aheadDistance = 150f;
	float nextCarTime;

	// Set on waking: camfollow's Start can already ask for the first cars.
	void Awake () {
		mee = this;
		makeCarsGenerate = false;
	}

	void Update () {
		float heroX = camfollow.mee.HeroCar.transform.position.x;
		if(runOnce)
		{
			runOnce = false;
			for(int i = 0; i < EnemyCars_go.Length / 2; i++)
			{
				PlaceCar(heroX + 60 + i * 30);
			}
		}
		if(makeCarsGenerate && Time.time >= nextCarTime)
		{
			nextCarTime = Time.time + timeIntrevalOnAccArj;
			PlaceCar(heroX + aheadDistance);
		}
		foreach(GameObject car in EnemyCars_go)
		{
			if(car.activeSelf && car.transform.position.x < heroX - 30)
			{
				car.SetActive(false);
			}
		}
	}

	void PlaceCar (float x) {
		foreach(GameObject car in EnemyCars_go)
		{
			if(!car.activeSelf)
			{
				car.transform.position = new Vector3(x, 0, lanes[Random.Range(0, lanes.Length)]);
				car.transform.rotation = Quaternion.Euler(0, 90, 0);
				car.GetComponent<BoxCollider>().isTrigger = false;
				car.SetActive(true);
				return;
			}
		}
	}
}
