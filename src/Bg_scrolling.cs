/*
 * Drives the road. Speed is held as a negative scrollspeed, where more negative is faster, and
 * FixedUpdate turns it into a looping scroll offset and into needlePositon for the speed meters.
 * Update picks a regime each frame: accelerating while canscroll is set, coasting otherwise, or
 * boosting. Each regime writes spawn waits, enemy speed and score per spawn into GameController.
 * BoostbyContact sets boost, and the boost clears itself after about five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Bg_scrolling : MonoBehaviour
{
	public static Bg_scrolling instance;

	#region Scrolling BG variables
		public float scrollspeed;
		public int startingPitch = 4;
		public int timeToDecrease =5;

	    public float tileSizeZ;

		public float needlePositon;
    
	    private Vector3 StartPosition;

		public bool canscroll;
	#endregion

	#region boost variables
	    public PlayerHealth playerhealth;

	    public float timer;
		private float boosttimer;

		public bool boost;

	    Vector2 offset;

		public AudioSource audioSource;

		public GameController gameconroller;

		public ParticleSystem[] boostsPartial;

		public Image Tempneedleimage;
	#endregion

	#region BG scroller
	void Awake ()
	{
		scrollspeed = -5;
	    instance = this;
		StartPosition = transform.position;
	}

	void Start(){

		Invoke ("PlayBgmusic",3f);

		timer = 0;
		boost = false;
		}

	void PlayBgmusic(){
		GetComponent<AudioSource>().Play ();
		}

		
	    void FixedUpdate ()
	    {
		
			// Time.deltaTime inside FixedUpdate is the fixed step. The timer jumps from just past
			// 14 back to 10, so it stays under 15 and the scroll offset keeps repeating.
			timer += Time.deltaTime;
	        if (timer > 14 && timer < 15) {
				timer = 10;
				}
	    // Speed is zeroed every physics step while health is under 25, so the needle written below
	    // reads 0.
	    if (playerhealth.currentHealth < 25)
	        {
	            scrollspeed = 0;
	        }
				
			// Repeat wraps the product into 0..tileSizeZ; for example timer 3, speed -5 and tile
			// 10 give Repeat(-15, 10) = 5.
			float newPosition = Mathf.Repeat (timer * scrollspeed, tileSizeZ);
			transform.position = StartPosition + Vector3.up * newPosition;

			needlePositon = scrollspeed*-2;

	    }
	#endregion

	#region road speed controller
	    void Update()
	    {
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

		    // Outside boost, the blur and boost icon are switched off every frame; the
		    // GameCanvas/PlayPanel/BoostImage path must exist or the lookup throws.
		    if (!boost) {
				Camera.main.GetComponent<MotionBlur> ().enabled = false;
				GameObject.Find("GameCanvas").transform.FindChild ("PlayPanel").FindChild ("BoostImage").gameObject.SetActive (false);

				if (audioSource != null) {
						if (canscroll) {
								// Caps acceleration at -30, which also pulls speed back after a
								// boost that reached -40.
								if (scrollspeed < -30) {
										scrollspeed = -30;
									}

								gameconroller.minSpawnwait = 3;
								gameconroller.Spawnwait = 5;
								gameconroller.topcarspeed = 20;
								gameconroller.scorevalue = 3;

								// Snapping to -28.6 from the -29..-30 band makes cruising speed
								// hover there: at 2 per second the climb back takes 0.2 s.
								if (scrollspeed >= -30 && scrollspeed <= -29) {
									scrollspeed = -28.6f;
								}
								if (scrollspeed > -30) {
										scrollspeed -= 2f * Time.deltaTime;
										// Engine pitch rises 0.2 per second up to 0.8, so it takes
										// about four seconds from 0.
										if (audioSource.pitch < 0.8f) {
											audioSource.pitch += 0.2f * Time.deltaTime;
												
										}
								}

						} else {
								gameconroller.minSpawnwait = 3;
								gameconroller.Spawnwait = 5;
								gameconroller.topcarspeed = 15;
								gameconroller.scorevalue = 2;

								// Coasting: a faster road drops straight to -15, while a slower
								// one gains 0.7 per second until the snap below holds it between
								// -14.5 and -15.5.
								if (scrollspeed < -16) {
										scrollspeed = -15;
									}
								if (scrollspeed > -16) {
										scrollspeed -= 0.7f * Time.deltaTime;
									} 
							
								if (scrollspeed >= -16 && scrollspeed <= -15.5) {
										scrollspeed = -14.5f;
									}
								

								if (audioSource.pitch > 0) {
										audioSource.pitch -= 1 * Time.deltaTime;
									if (audioSource.pitch < 0.5f) {
											audioSource.Stop ();
										}
								}
						}
				}
			} else if (boost) {
				// Boost at full health climbs 3 per second toward -40, sends top cars at 35 and
				// scores 10 per spawn.
				if(playerhealth.currentHealth == 100){
						GameObject.Find("GameCanvas").transform.FindChild ("PlayPanel").FindChild ("BoostImage").gameObject.SetActive (true);
							if (scrollspeed > -40) {
					        scrollspeed -= 3 * Time.deltaTime;
					    }
					    gameconroller.minSpawnwait = 1;
						gameconroller.Spawnwait = 3;
						gameconroller.topcarspeed = 35;
						gameconroller.downcarspeed = -20;
						gameconroller.scorevalue = 10;

						boostsPartial[0].gameObject.SetActive(true);
						boostsPartial[1].gameObject.SetActive(true);

						Camera.main.GetComponent<MotionBlur> ().enabled = true;


						// Counts boost time; past 5 seconds the boost ends and its particles hide,
						// and the next non-boost frame clamps speed back to -30 or -15.
						if(boosttimer <= 5){
							boosttimer += Time.deltaTime;
						}else{
							boosttimer = 0;
							boost = false;
							boostsPartial[0].gameObject.SetActive(false);
							boostsPartial[1].gameObject.SetActive(false);
						}
				} 
				// Health below 100 gets a milder boost using the other two particle
				// systems, so boostsPartial needs at least four entries.
				if(playerhealth.currentHealth < 100){
					GameObject.Find("GameCanvas").transform.FindChild ("PlayPanel").FindChild ("BoostImage").gameObject.SetActive (true);
					if (scrollspeed > -40) {
						scrollspeed -= 2 * Time.deltaTime;
						}
					gameconroller.minSpawnwait = 0.5f;
					gameconroller.Spawnwait = 1;
					gameconroller.topcarspeed = 30;
					gameconroller.downcarspeed = -8;
					gameconroller.scorevalue = 8;

					boostsPartial[2].gameObject.SetActive(true);
					boostsPartial[3].gameObject.SetActive(true);

					Camera.main.GetComponent<MotionBlur> ().blurAmount = 0.6f;
					Camera.main.GetComponent<MotionBlur> ().enabled = true;

					if(boosttimer <= 5){
					boosttimer += Time.deltaTime;
					}else{
						boosttimer = 0;
						boost = false;
						boostsPartial[2].gameObject.SetActive(false);
						boostsPartial[3].gameObject.SetActive(false);
					}
				}
			}

		}
	#endregion

		#region speed up down by joystick
			public void SpeedUp(){
					// canscroll selects the accelerating branch of Update; SpeedUp also restarts
					// the engine sound.
					canscroll = true;
					audioSource.Play ();
				}

			public void SpeedDown(){
					canscroll = false;
				}
		#endregion
}
