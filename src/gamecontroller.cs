/*
 * Runs a round. Start shows a countdown, and after four seconds StartGame launches two spawn loops
 * and activates the player and controls. The enemy loop spawns a pair of cars per pass and scores
 * each pair, using wait and speed fields that Bg_scrolling rewrites every frame. The pickup loop's
 * wait range follows player health through Update. GameOver sets a flag both loops check, and the
 * game-over panel appears two seconds later.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

    #region for references
        public Bg_scrolling road;

        public GameObject[] Enemycarfromtop;
        public GameObject[] Enemycarfromdown;
        public GameObject[] pickUps;

        public GameObject gameOverPanel;
        public GameObject gamebtnPanel;

        public GameObject playerCar;

        public Text startTimer;

    #endregion

    #region for cars spawn but and pick ups

        public Vector3 SpawnValue;
        public float Spawnwait;
        public float minSpawnwait;
        public float Startwait;
        
        public float topcarspeed = 5;
        public float downcarspeed = 20;
        
        float pickSpawntimestart;
        float pickSpawntimeend;
    #endregion
        
    #region reference from other scripts

        public PlayerHealth playerHealth;
        public ScoreManager scoreManager;

    #endregion 
        bool gameover;

        /// <summary>
        /// Points per spawned pair; Bg_scrolling sets 2, 3, 8 or 10 depending on the regime.
        /// </summary>
        public int scorevalue = 2;

        int time = 3;

        #region spawns and updates
        void Awake()
        {
            pickSpawntimestart = 10;
            pickSpawntimeend = 20;
        }

        void Update()
        {
            PickupsSpawntimeVar();
        }

        void  Start()
        {
            StartCoroutine(counterDown());
            // Four seconds matches the countdown: 3, 2, 1 and GO... show at 0 to 3 s, and the text
            // hides at 4 s.
            Invoke("StartGame", 4);
        }

	
	IEnumerator SpawnEnemyCars()
		
	{	yield return new WaitForSeconds(Random.Range(minSpawnwait, Spawnwait));

        // Each car array needs at least one entry. Only Enemycarfromtop's length sets how many
        // pairs spawn per pass, and each pair picks prefabs at random.
        while (!gameover)
		{             
           for (int i = 0; i < Enemycarfromtop.Length; i++)
           {
                // Checked per car, so a game over stops the loop mid-pass.
                if (gameover) {
                    break;
                }

               GameObject topcar = Enemycarfromtop[Random.Range(0,Enemycarfromtop.Length)];
               GameObject downcar = Enemycarfromdown[Random.Range(0,Enemycarfromdown.Length)];
               // Top cars spawn at x from 1.5 to SpawnValue.x and down cars from -SpawnValue.x to
               // -1.3, keeping the two flows on opposite sides.
               Vector3 SpawnPositionfromtop = new Vector3(Random.Range(1.5f, SpawnValue.x), SpawnValue.y, SpawnValue.z);
               Vector3 spawnPositionfromDown = new Vector3(Random.Range(-SpawnValue.x, -1.3f), SpawnValue.y, SpawnValue.z);
               Quaternion SpawnRotation = new Quaternion(180, 0, 0, 0);

               GameObject car = Instantiate(topcar, SpawnPositionfromtop, SpawnRotation);
               car.GetComponent<Mover> ().Speed = topcarspeed;

               Instantiate(downcar, spawnPositionfromDown, Quaternion.identity);

                ScoreCounter ();
               // The first wait uses Spawnwait as its upper bound, and later waits use Startwait.
               yield return new WaitForSeconds (Random.Range (minSpawnwait, Startwait));
                }
		}
	}

    IEnumerator SpawnRepairPickUps()
    {
        
        yield  return new WaitForSeconds(Random.Range(pickSpawntimestart,pickSpawntimeend));
        while (!gameover)
        {
            // pickUps needs at least two entries.
            for (int i = 0; i < pickUps.Length; i++)
            {
                if (gameover)
                {
                    break;
                }

                GameObject pickups = pickUps[Random.Range(0, pickUps.Length)];
                    // At 100 or more health the second pickup spawns; below 100 the first spawns.
                    if (playerHealth.currentHealth > 75) {
                        pickups = pickUps[1];
                    }
                    if (playerHealth.currentHealth < 100) {
                        pickups = pickUps[0];
                    }


                    Vector3 SpawnPositionfromtop = new Vector3 (Random.Range(-SpawnValue.x , SpawnValue.x),SpawnValue.y,SpawnValue.z);
                    Instantiate(pickups, SpawnPositionfromtop, Quaternion.identity);

                // The range is read again each time, so a health change alters the next wait.
                yield return new WaitForSeconds(Random.Range(pickSpawntimestart, pickSpawntimeend));
            }
        }
    }
    #endregion

    public void StartGame()
    {
        StartCoroutine(SpawnEnemyCars());
        StartCoroutine(SpawnRepairPickUps());
        playerCar.SetActive(true);
        gamebtnPanel.gameObject.SetActive(true);
    }

    IEnumerator counterDown(){

        for(int i = 0; i<5; i++)
        {
            startTimer.text = time.ToString();
            // At 0 the number is replaced by GO..., and at -1 the text is disabled.
            if(time == 0){
                startTimer.text = "GO...";
            }

            if(time <0 ){
                startTimer.enabled = false;
            }
            yield return new WaitForSeconds(1f);
            time--;
        }
    }

	public void GameOver()
    {
        // Both spawn loops see this on their next check and stop.
        gameover = true;
        playerCar.SetActive(false);
        road.SpeedDown();
        gamebtnPanel.gameObject.SetActive(false);
        Invoke("SetGameOverPanel", 2f);

    }
   
        void SetGameOverPanel()
        {

            gameOverPanel.gameObject.SetActive(true);
            road.scrollspeed = 0;
        }
    
        void ScoreCounter()
        {
            scoreManager.AddScore(scorevalue);
        }

    void PickupsSpawntimeVar() {
        // Only exact health values of 100, 75, 50 and 25 change the range, and any other value
        // keeps the last one. At 25 health, pickups come every 3 to 5 seconds.
        if (playerHealth.currentHealth == 100) {
            pickSpawntimestart = 10;
            pickSpawntimeend = 20;
            }
        if (playerHealth.currentHealth == 75) {
            pickSpawntimestart = 7.5f;
            pickSpawntimeend = 10;
            }

        if (playerHealth.currentHealth == 50) {
            pickSpawntimestart = 5;
            pickSpawntimeend = 7.5f;
            }
        if (playerHealth.currentHealth == 25) {
            pickSpawntimestart = 3;
            pickSpawntimeend = 5;
            }
        }
}
