/*
 * Fades a projectile out and destroys it when it enters a trigger. The tag of the other collider
 * picks one of two endings. Against most objects, a projectile with an Animator plays its Destroy
 * animation and sound, stops, and fades from full alpha over fadeOutTime. The listed tags, or a
 * missing Animator, give a short, faint fade with the polygon collider turned off.
 */
using UnityEngine;
using System.Collections;

public class Projectile : MonoBehaviour
{
    public SpriteRenderer sprite;
    public Color spriteColor = Color.white;
    public float fadeOutTime = 0.5f;
   

    void OnTriggerEnter2D(Collider2D coll)
    {
        StartCoroutine(destroyProjectile(coll));
    }

    IEnumerator destroyProjectile(Collider2D coll)
    {
       

        float fade = 0f;

        // Example for the else path: alpha starts at 0.1 and reaches zero after 0.25 s.
        if (gameObject.GetComponent<Animator>() && coll.gameObject.tag != "TickingBomb" && coll.gameObject.tag != "Tool" && coll.gameObject.tag != "CollusionObject" && coll.gameObject.tag != "Player" && coll.gameObject.tag != "HurtsArm" && coll.gameObject.tag != "ObjectHand")
        {
            fade = 1f;
            gameObject.GetComponent<Animator>().SetTrigger("Destroy");
            // Zero velocity plus a kinematic body keeps the projectile still while the animation
            // plays.
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<AudioSource>().Play();
        }
        else
        {
            fade = 0.1f;
            fadeOutTime = 0.25f;
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            
        }


        float startTime = Time.time;

        spriteColor.a = fade;
        sprite.color = spriteColor;

        float startFade = fade;

        // The fade runs from the starting alpha to zero over fadeOutTime; after 0.25 s with
        // fadeOutTime 0.5 alpha is half the start. The loop ends once the lerp clamps at zero.
        while (fade > 0f)
        {
            fade = Mathf.Lerp(startFade, 0.0f, (Time.time - startTime) / fadeOutTime);
            spriteColor.a = fade;
            sprite.color = spriteColor;

            yield return null;
        }


        Destroy(gameObject);

    }
}
