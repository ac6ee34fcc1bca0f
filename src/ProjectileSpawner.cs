/*
 * Spawns the projectile prefab at the fixed point (x, y, z) each time timeLeft runs out.
 */
using UnityEngine;

public class ProjectileSpawner : MonoBehaviour {

  public Transform projectile;
  public float x;
  public float y;
  public float z;
  public float timeLeft = 1;
  public float spawnspeed = 1;

        public float projectileNumber = 1;

	// Use this for initialization
	void Start () {
        
        
  
	}

  
	
	// Update is called once per frame
	void Update () {


   
   

    timeLeft -= Time.deltaTime;

    if( timeLeft < 0)
    {
 
      GameObject spawnproj = Instantiate(projectile, new Vector3 (x,y,z), Quaternion.identity).gameObject;
            // Any time overshot past zero is dropped, so each interval is spawnspeed plus up to
            // one frame.
            timeLeft = spawnspeed;

           
             projectileNumber = projectileNumber + 1;

        if (spawnproj.tag == "Pushable")
        {
            // The int Range excludes its top value, so the force along this object's up is 1000 to
            // 3499; that copy is destroyed after 15 s.
            int random = UnityEngine.Random.Range(1000, 3500);
            spawnproj.GetComponent<Rigidbody2D>().AddForce(transform.up * random);
           

            Destroy(spawnproj, 15);
        }

    }

            // Keeps projectileNumber cycling 1, 2, 3, because a count of 4 wraps back to 1.
            if (projectileNumber > 3)
            {
                projectileNumber = 1;
            }


    }
}
