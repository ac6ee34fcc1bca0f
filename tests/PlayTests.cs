/*
 * Checks the spawner and the projectile's hit handling by running frames of a set length and
 * reading state afterwards. Spawner builds a spawner at (1, 2, 3) around a given prefab, Clone
 * finds the one copy by its "(Clone)" name, and SceneTest's Frames advances Time.time, so each
 * timing assertion follows from a count of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    static ProjectileSpawner Spawner(GameObject prefab)
    {
        ProjectileSpawner spawner = new GameObject("ProjectileSpawner").AddComponent<ProjectileSpawner>();
        spawner.projectile = prefab.transform;
        spawner.x = 1f;
        spawner.y = 2f;
        spawner.z = 3f;
        spawner.spawnspeed = 100f;
        return spawner;
    }

    static GameObject Clone()
    {
        return Object.FindObjectsOfType<Projectile>().Select(p => p.gameObject).SingleOrDefault(g => g.name == "Projectile(Clone)");
    }

    [Fact]
    public void Spawner_ClonesAfterTheCountdown_PushableMovesAlongUp_AndIsGone15sLater()
    {
        ProjectileSpawner spawner = Spawner(Projectile("Pushable"));
        spawner.transform.up = new Vector3(1f, 0f, 0f);
        // Two frames of 0.5 s reach Time.time 1.0 with no clone yet; one more frame reaches 1.5
        // and the clone exists.
        Frames(1f, 0.5f);
        Assert.Null(Clone());

        Frames(0.5f, 0.5f);
        GameObject clone = Clone();
        Assert.Equal(new Vector3(1f, 2f, 3f), clone.transform.position);
        Vector2 velocity = clone.GetComponent<Rigidbody2D>().velocity;
        // Starting from rest, AddForce gives force × 0.02, so a range of 20 to 69.98 means a force
        // of 1000 to 3499 along up (1, 0, 0).
        Assert.InRange(velocity.x, 1000 * 0.02f, 3499 * 0.02f);
        Assert.Equal(0f, velocity.y);

        // Twenty-nine frames bring Time.time to 16.0, 14.5 s after the clone appeared, and it
        // still exists. The frame to 16.5 passes the 15 s mark and removes it.
        Frames(14.5f, 0.5f);
        Assert.True(clone);
        Frames(0.5f, 0.5f);
        Assert.False(clone);
    }

    [Fact]
    public void Spawner_GivesOtherTagsNeitherForceNorLifetime()
    {
        Spawner(Projectile("Untagged"));
        Frames(1.5f, 0.5f);
        GameObject clone = Clone();
        Frames(16f, 0.5f);

        Assert.True(clone);
        Assert.Equal(0f, clone.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void Hit_ByAnUnlistedTag_Breaks_ThenIsRemovedAfterTheFade()
    {
        GameObject projectile = Projectile("Pushable");
        projectile.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 30f);
        projectile.SendMessage("OnTriggerEnter2D", new GameObject("Wall").AddComponent<Collider2D>());

        Assert.True(projectile.GetComponent<Animator>().GetBool("Destroy"));
        Assert.Equal(0f, projectile.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(projectile.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(projectile.GetComponent<AudioSource>().isPlaying);
        Assert.True(projectile.GetComponent<PolygonCollider2D>().enabled);
        Frames(0.4f);
        Assert.True(projectile);
        Frames(0.2f);
        Assert.False(projectile);
    }

    [Fact]
    public void Hit_ByAListedTag_TurnsTheColliderOff_AndFadesIn025s()
    {
        GameObject projectile = Projectile("Pushable");
        projectile.SendMessage("OnTriggerEnter2D", new GameObject("Player") { tag = "Player" }.AddComponent<Collider2D>());

        Assert.False(projectile.GetComponent<PolygonCollider2D>().enabled);
        Assert.False(projectile.GetComponent<Animator>().GetBool("Destroy"));
        Assert.Equal(0.25f, projectile.GetComponent<Projectile>().fadeOutTime);
        Frames(0.35f);
        Assert.False(projectile);
    }
}
