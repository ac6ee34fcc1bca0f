// The start: does the Unity engine's part for the scripts in src/, and no more. It builds the shop
// and play scene in code (the objects that the scripts find by name or tag), runs frames in real
// time, gives spawned projectiles the trigger contacts that physics would, and prints what a player
// would see. Usage: dotnet run --project example -- [seconds]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// Run length in seconds, 5 when no argument is given; it is parsed with the invariant culture, so
// "2.5" means two and a half seconds under any system locale.
float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5f;

// This object is built first because AddComponent runs FreeToPlay's Awake at once, so the
// activation time is read or stored before any timer script gets its first frame.
new GameObject("PicStorage") { tag = "PicStorage" }.AddComponent<FreeToPlay>();
Purchaser purchaser = new GameObject("Ads").AddComponent<Purchaser>();
// AddComponent has already run Purchaser's Awake, which starts the store, and the shop object gets
// that same Purchaser through asdasd.
new GameObject("StorePopUp").AddComponent<ShopScript>().asdasd = purchaser;
new GameObject("tuttivalo");
List<Button> buttons = new List<Button>();
// Each name gives two buttons, the plain one and its "lisanappi" twin, so there are ten in all.
foreach (string button in new[] { "F1", "F2", "F12", "F13", "F3" })
{
    buttons.Add(new GameObject(button).AddComponent<Button>());
    buttons.Add(new GameObject(button + "lisanappi").AddComponent<Button>());
}
List<Text> timers = new List<Text>();
// Pack1Timer to Pack5Timer each get a ProductTimer whose muutapunaseks is the Text on its own
// object.
for (int i = 1; i <= 5; i++)
{
    Text text = new GameObject("Pack" + i + "Timer").AddComponent<Text>();
    text.gameObject.AddComponent<ProductTimer>().muutapunaseks = text;
    timers.Add(text);
}
List<Text> labels = new List<Text>();
// Best fit is switched on before PropsNamer is added, because AddComponent runs that script's
// Awake right away.
foreach (string label in new[] { "BlueProp", "Level3Prop", "BluePrice", "EconomyPack2Price", "NoAdsTitle", "BlueDescription", "BluePowerDescription" })
{
    Text text = new GameObject(label).AddComponent<Text>();
    text.resizeTextForBestFit = true;
    text.gameObject.AddComponent<PropsNamer>();
    labels.Add(text);
}

// The spawner clones this template. It stays in the scene, so the loop below skips its own
// Projectile.
GameObject prefab = new GameObject("Projectile") { tag = "Pushable" };
Projectile prefabScript = prefab.AddComponent<Projectile>();
prefabScript.sprite = prefab.AddComponent<SpriteRenderer>();
prefab.AddComponent<Rigidbody2D>();
prefab.AddComponent<PolygonCollider2D>();
prefab.AddComponent<Animator>();
prefab.AddComponent<AudioSource>();
ProjectileSpawner spawner = new GameObject("ProjectileSpawner").AddComponent<ProjectileSpawner>();
spawner.projectile = prefab.transform;
spawner.y = 2f;
// Contact targets: an untagged Wall and a Player-tagged Player, handed out in turn below.
Collider2D wall = new GameObject("Wall").AddComponent<Collider2D>();
Collider2D player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider2D>();

// Each 0..1 channel is scaled to 0..255 and rounded, so white prints as (255, 255, 255).
string Rgb(Color c) => $"({Math.Round(c.r * 255)}, {Math.Round(c.g * 255)}, {Math.Round(c.b * 255)})";

// Maps each spawned projectile to the Time.time it was first seen, or to -1 once it has had its
// contact.
Dictionary<Projectile, float> spawned = new Dictionary<Projectile, float>();
int contacts = 0;
float last = 0f, nextPrint = 0f;
Stopwatch clock = Stopwatch.StartNew();
// Frames follow real time: after a 20 ms sleep the frame's length is the time since the last
// frame, about 0.02 s, so Time.time stays near the wall clock.
while (last < seconds)
{
    Thread.Sleep(20);
    float now = (float)clock.Elapsed.TotalSeconds;
    Scene.RunFrame(now - last);
    last = now;
    // A destroyed projectile tests false. The keys are copied with ToList because the dictionary
    // is changed inside the loop.
    foreach (Projectile p in spawned.Keys.Where(p => !p).ToList())
    {
        Console.WriteLine($"{Time.time:0.00}s {p.name} removed");
        spawned.Remove(p);
    }
    foreach (Projectile p in UnityEngine.Object.FindObjectsOfType<Projectile>().Where(p => p != prefabScript))
    {
        if (!spawned.ContainsKey(p))
        {
            spawned[p] = Time.time;
        }
        else if (spawned[p] >= 0f && Time.time - spawned[p] >= 0.5f)
        {
            // Contacts alternate Wall, Player, Wall and so on: the first projectile to reach 0.5 s
            // meets the untagged wall, and the second meets the Player tag.
            Collider2D other = contacts++ % 2 == 0 ? wall : player;
            Console.WriteLine($"{Time.time:0.00}s {p.name} touches {other.name} (tag {other.tag})");
            p.gameObject.SendMessage("OnTriggerEnter2D", other);
            // -1 fails the >= 0 test above, so a projectile gets at most one contact.
            spawned[p] = -1f;
        }
    }
    // nextPrint starts at 0, so the first frame prints. Adding 1 rather than setting now + 1 keeps
    // later prints on whole seconds when a frame runs late.
    if (now >= nextPrint)
    {
        nextPrint += 1f;
        Console.WriteLine($"{Time.time:0.00}s");
        foreach (Text t in timers)
        {
            Console.WriteLine(t.gameObject.activeSelf ? $"  {t.name}: {t.text} colour {Rgb(t.color)}" : $"  {t.name}: hidden");
        }
        foreach (Projectile p in spawned.Keys)
        {
            Rigidbody2D body = p.GetComponent<Rigidbody2D>();
            Console.WriteLine($"  {p.name} at ({p.transform.position.x}, {p.transform.position.y}, {p.transform.position.z}) velocity ({body.velocity.x}, {body.velocity.y})");
        }
    }
}

// Language and the pack flags read 0 when never set, since GetInt gives 0 for a missing key.
Console.WriteLine("Labels (Language " + PlayerPrefs.GetInt("Language") + "):");
foreach (Text t in labels)
{
    Console.WriteLine($"  {t.name}: \"{t.text}\" font {(t.font ? t.font.name : "(none)")} size {t.fontSize}{(t.resizeTextForBestFit ? " best fit" : "")}");
}
Console.WriteLine("Pack flags: " + string.Join(", ", new[] { "FirstPackBoolean", "SecondPackBoolean", "ThirdPackBoolean", "FourthPackBoolean", "FifthPackBoolean" }.Select(f => f + "=" + PlayerPrefs.GetInt(f))));
Console.WriteLine("Buttons: " + string.Join(", ", buttons.Select(b => b.name + (b.interactable ? " on" : " off"))));
// Writes playerprefs.txt in the current directory, so the next run starts from what this run
// stored.
PlayerPrefs.Save();
