/*
 * Tracks the car's health and shows it. TakeDamage lowers health, and the first time health drops
 * to zero or below it spawns an explosion and calls GameController.GameOver. Repair raises health,
 * capped at 100. Every frame, Update maps health into bands of 25 that choose a header sprite from
 * carhealthimages, which needs five entries, and turn on or off three damage children found by
 * name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour

{

    public GameController gameController;
    public int startingHealth = 100;
    public int currentHealth ;
    public Sprite[] carhealthimages;
    public float flashSpeed = 6f;
    public Color flashColor = new Color(1f, 0f, 0f, .5f);
    public GameObject explosion;

    Image carhealthImage;

    bool isDamage;
    bool isDead;



    void Awake()
    {

       
        currentHealth = startingHealth;
        // The header image is found once through a fixed chain of object names.
        carhealthImage = GameObject.Find("GameCanvas").transform.FindChild("PlayPanel").FindChild("Header").FindChild("CarHealthImage").GetComponent<Image>();

    }


    // Update is called once per frame
    void Update()
    {
      
        // Only exactly 100 matches this band. Health above 100 matches no band and leaves the
        // display unchanged.
        if (currentHealth == 100)
        {
            carhealthImage.GetComponent<Image>().sprite = carhealthimages[0];
            transform.FindChild("1st Time Accident").gameObject.SetActive(false);
            transform.FindChild("2nd Time Accident").gameObject.SetActive(false);
            transform.FindChild("3rd Time Accident").gameObject.SetActive(false);
        }

        if (currentHealth >= 75 && currentHealth < 100)
        {
            transform.FindChild("1st Time Accident").gameObject.SetActive(true);
            transform.FindChild("2nd Time Accident").gameObject.SetActive(false);
            transform.FindChild("3rd Time Accident").gameObject.SetActive(false);
            carhealthImage.GetComponent<Image>().sprite = carhealthimages[1];

        }
        if (currentHealth >= 50 && currentHealth < 75)
        {
            carhealthImage.GetComponent<Image>().sprite = carhealthimages[2];
            transform.FindChild("2nd Time Accident").gameObject.SetActive(true);
            transform.FindChild("1st Time Accident").gameObject.SetActive(false);
            transform.FindChild("3rd Time Accident").gameObject.SetActive(false);
        }
        // Between 25 and 49, the second and third damage objects both show.
        if (currentHealth >= 25 && currentHealth < 50)
        {
            carhealthImage.GetComponent<Image>().sprite = carhealthimages[3];
            transform.FindChild("2nd Time Accident").gameObject.SetActive(true);
            transform.FindChild("1st Time Accident").gameObject.SetActive(false);
            transform.FindChild("3rd Time Accident").gameObject.SetActive(true);

        }
        // Below 25, including negative values, only the sprite changes. The damage children keep
        // the state set by the band above.
        if (currentHealth <25)
        {
            carhealthImage.GetComponent<Image>().sprite = carhealthimages[4];
        }
    
        // isDamage is cleared every frame. It stays true only between a TakeDamage call and the
        // next Update.
        isDamage = false;

    }

    public void TakeDamage(int amount)
    {
        isDamage = true;

        currentHealth -= amount;

        // Because of the isDead flag, the explosion and GameOver happen once, but later hits still
        // lower currentHealth.
        if(currentHealth <=0 && !isDead)
        {
            Death();
            Instantiate(explosion, transform.position , transform.rotation);
            gameController.GameOver();

        }
    }

   public void Repair(int amount)
    {
        // For example, 90 plus 25 gives min(115, 100) = 100. Health already at 100 or more is left
        // unchanged.
        if(currentHealth < 100)
        currentHealth = Mathf.Min(currentHealth + amount, 100);
        
    }

    void Death()
    {
        isDead = true;
    }

   void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
