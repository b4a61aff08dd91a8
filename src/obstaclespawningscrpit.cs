/*
 * Spawns the run's content at obstaclespawnplace's x and keeps the score. Start schedules
 * self-repeating timers for small obstacles, rings and powerups, a 0.2 s score tick, and a
 * coroutine for large obstacles. Each timer reschedules itself whether or not the game is running.
 * The ring, small-obstacle and large-obstacle spawners check game state when they fire, while the
 * powerup spawner does not. Every large obstacle is also queued on the arrow object's arrowscript.
 */
using UnityEngine;
using System.Collections;

public class obstaclespawningscrpit : MonoBehaviour {

	public Transform arrow;
	public Transform obstaclespawnplace;
	public Transform obstacle1;
	public Transform obstacle2;
	public Transform obstacle3;
	public Transform obstacle4;
	public Transform lava;
	public Transform smallob1;
	public Transform ring, goldenRing;
	public Transform[] powerups;
    public float lowerspawnvaluevalue = 1f;
    public float upperspawnvaluevalue = 2f;
	private Transform spawnedtransform;
	public Transform playertrans;
	private int score;
	private bool isfirstblock = true;
	private int yIndex;
	private int dir;
	private int lastObstacle;
	private int obstNum;

	/// <summary>
	/// Nine ring heights from −2 to 2 in steps of 0.5, walked up and down by SpawnRings.
	/// </summary>
	float[] yValForRings = new float[] {-2f,-1.5f,-1f,-0.5f,0f,0.5f,1f,1.5f,2f};
	// Use this for initialization
	void Start () {
        // Found by the name Player, so the scene needs an object with that name.
        playertrans = GameObject.Find ("Player").transform;
		Invoke ("spawsmallerassets", Random.Range(1f,5f));
		Invoke ("SpawnRings", Random.Range(1.5f,2.5f));
		InvokeRepeating ("increasescore", 0.2f, 0.2f);
		Invoke ("SpawnPowerup", Random.Range (2f, 6f));
		StartCoroutine (BigObstacleSpawner ());
	}
	
	/// <summary>
	/// Every 0.2 s adds the player's velx, scaled by 25 or 50 under a combo powerup, with the 25x
	/// flag winning if both are set, then truncated to int; e.g. velx 5.7 adds 5, or 142 under 25x.
	/// </summary>
	void increasescore(){
		if (GameManager.Instance.isGameStarted && !GameManager.Instance.isGameOver) {
            if (playertrans != null)
            {
                if (PowerupManager.Instance.isComboPowerup25x)
                {
                    score = score + (int)(playertrans.GetComponent<charactercontrolscript>().velx * 25);
                }
                else if (PowerupManager.Instance.isComboPowerup50x)
                {
                    score = score + (int)(playertrans.GetComponent<charactercontrolscript>().velx * 50);
                }
                else
                {
                    score = score + (int)(playertrans.GetComponent<charactercontrolscript>().velx);
                }
                ScoreManager.Instance.UpdateScore(score);
            }
		}
	}

	void spawsmallerassets(){
		if (GameManager.Instance.isGameStarted && !GameManager.Instance.isGameOver) {
			// Integer Random.Range excludes its upper bound, so ri is always 1 and a small
			// obstacle spawns at y = 0 on each call while the game runs.
			int ri =  Random.Range(1,2);
			if(ri==1){
				Instantiate(smallob1,new Vector3(obstaclespawnplace.transform.position.x,0,0),Quaternion.identity);
			}
		}
		// The mixed int and float arguments use the float overload, giving a delay between 2 and
		// 4.5 s.
		Invoke ("spawsmallerassets", Random.Range(2,4.5f));
	}

	void SpawnRings(){
		if (GameManager.Instance.isGameStarted && !GameManager.Instance.isGameOver) {
			// Random.Range(0, 5) yields 0 to 4, so about one ring in five is golden.
			if (Random.Range (0, 5) == 0) {
				Instantiate (goldenRing, new Vector3 (obstaclespawnplace.transform.position.x, yValForRings [yIndex], 0), goldenRing.transform.rotation);
			} else {
				Instantiate (ring, new Vector3 (obstaclespawnplace.transform.position.x, yValForRings [yIndex], 0), ring.transform.rotation);
			}

			// The index bounces between the ends, 0, 1, …, 8, 7, …, 0, 1, so the rings trace a
			// zigzag; it only advances while the game runs.
			if (yIndex >= yValForRings.Length - 1) {
				dir = 1;
			}
			if (yIndex <= 0) {
				dir = 0;
			}

			if (dir == 0) {
				yIndex++;
			} else {
				yIndex--;
			}
		}
		// Both bounds are equal, so a ring comes every 0.25 s.
		Invoke ("SpawnRings", Random.Range(0.25f,0.25f));
	}

	void SpawnPowerup(){
			// powerups must hold at least one prefab. One is placed 0 to 4 units beyond the spawn
			// x at an integer height from −3 to 2.
			int randomIndex = Random.Range (0, powerups.Length);
			Instantiate (powerups [randomIndex], new Vector3 (obstaclespawnplace.transform.position.x + Random.Range(0,5), Random.Range(-3,3), 0f), Quaternion.identity);
		Invoke ("SpawnPowerup", Random.Range (5f, 10f));
	}

	// Update is called once per frame
	void Update () {

		if (GameManager.Instance.isGameOver || GameManager.Instance.isGamePause || !GameManager.Instance.isGameStarted) {
			return;
		}

		if (GameManager.Instance.isGameStarted && !GameManager.Instance.isGameOver) {
		}
	}

	IEnumerator BigObstacleSpawner(){
		// Each pass waits 1.5 to 2.5 s, spawns, then starts a fresh copy of itself and ends, so
		// one chain keeps running.
		yield return new WaitForSeconds (Random.Range (1.5f, 2.5f));
		SpawnObstacle (obstNum);
		StartCoroutine (BigObstacleSpawner ());
	}

	void SpawnObstacle(int num){
		if (GameManager.Instance.isGameOver || GameManager.Instance.isGamePause || !GameManager.Instance.isGameStarted) {
			return;
		}
		// The first large obstacle is always obstacle1, without lava.
		if (isfirstblock) {
			spawnedtransform = Instantiate (obstacle1, obstaclespawnplace.transform.position, Quaternion.identity) as Transform;
			arrow.GetComponent<arrowscript>().mountainsq.Enqueue(spawnedtransform);
			isfirstblock=false;
		}else{

            float newTime = Random.Range(lowerspawnvaluevalue, upperspawnvaluevalue);

            // Values 1 to 4 pick one of the four prefabs, and type 1 also gets lava 3 units
            // further on at the lava prefab's own height and depth.
            int newObstacle = Random.Range (1, 5);
			if (newObstacle == 1) {
				spawnedtransform = Instantiate (obstacle1, obstaclespawnplace.transform.position, Quaternion.identity) as Transform;
				Instantiate (lava, new Vector3 (obstaclespawnplace.transform.position.x + 3, lava.position.y, lava.position.z), lava.rotation);
			} else if(newObstacle == 2) {
				spawnedtransform = Instantiate (obstacle2, obstaclespawnplace.transform.position, Quaternion.identity) as Transform;
			}else if(newObstacle == 3){
				spawnedtransform = Instantiate (obstacle3, obstaclespawnplace.transform.position, Quaternion.identity) as Transform;
			}else if(newObstacle == 4){
				spawnedtransform = Instantiate (obstacle4, obstaclespawnplace.transform.position, Quaternion.identity) as Transform;
			}
			lastObstacle = newObstacle;
            // Obstacles are enqueued on mountainsq in spawn order.
            arrow.GetComponent<arrowscript>().mountainsq.Enqueue(spawnedtransform);
		}
	}
}
