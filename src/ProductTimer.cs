/*
 * Shows a countdown for one timed offer and retires the offer when its time runs out. The object's
 * name picks the window length, and the window's start comes from the FreeToPlay component on the
 * object tagged PicStorage. Awake checks once whether the window has already passed, and if so it
 * records the pack flag and hides the timer before it is ever drawn. LateUpdate then redraws the
 * remaining time each frame, turns the linked text red in the last six hours and does the expiry
 * work again, this time also disabling the pack's buttons.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ProductTimer : MonoBehaviour {

    /// <summary>
    /// Text whose colour turns red once six hours or less remain; it can be a different Text from
    /// the one on this object, which shows the countdown.
    /// </summary>
    public Text muutapunaseks;
    /// <summary>
    /// Start of the offer window, read from FreeToPlay only in Awake; both methods subtract it from
    /// the local clock DateTime.Now.
    /// </summary>
    public DateTime aloitusaika;
    /// <summary>
    /// Length of the window. It stays 24 hours unless Awake matches one of the five timer names, so
    /// an object with any other name counts down one day.
    /// </summary>
    private TimeSpan kesto = new TimeSpan(24, 0, 0);
    // Use this for initialization
    void Awake () {
        // Creates LetStay as 0 on the first run; while it holds 1, Awake leaves the pack flags
        // unwritten.
        if (!PlayerPrefs.HasKey("LetStay"))
        {
            PlayerPrefs.SetInt("LetStay", 0);
            PlayerPrefs.Save();
        }
        // An object tagged PicStorage that carries FreeToPlay must exist when Awake runs, or this
        // line throws.
        aloitusaika = GameObject.FindGameObjectWithTag("PicStorage").GetComponent<FreeToPlay>().aktivointiaika;

        // Window lengths by name: 1 h, 24 h, 72 h (3 days), 168 h (7 days), 360 h (15 days).
        if (this.name == "Pack1Timer")
        {
            kesto = new TimeSpan(1, 0, 0);
        }
        if (this.name == "Pack2Timer")
        {
            kesto = new TimeSpan(24, 0, 0);
        }
        if (this.name == "Pack3Timer")
        {
            kesto = new TimeSpan(72, 0, 0);
        }
        if (this.name == "Pack4Timer")
        {
            kesto = new TimeSpan(168, 0, 0);
        }
        if (this.name == "Pack5Timer")
        {
            kesto = new TimeSpan(360, 0, 0);
        }

        // Example: a Pack1Timer whose window started at 10:00, checked at 10:40, has 40 minutes
        // elapsed and 20 left. Checked at 11:05, left is minus 5 minutes and the expiry branch
        // runs.
        TimeSpan difference = DateTime.Now - aloitusaika;
        TimeSpan left = kesto - difference;

        // On expiry, the pack flag is written only if LetStay is not 1, and the timer object is
        // hidden in either case; each return skips the remaining name checks.
        if (left.TotalSeconds <= 0)
        {
            if (this.name == "Pack1Timer")
            {
                if (GameObject.Find("tuttivalo"))
                {
                    Destroy(GameObject.Find("tuttivalo"));
                }
                if (PlayerPrefs.GetInt("LetStay") != 1)
                {
                    PlayerPrefs.SetInt("FirstPackBoolean", 1);
                }
                
                GameObject.Find("Pack1Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack2Timer")
            {
                if (PlayerPrefs.GetInt("LetStay") != 1)
                {
                    PlayerPrefs.SetInt("SecondPackBoolean", 1);
                }
                GameObject.Find("Pack2Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack3Timer")
            {
                if (PlayerPrefs.GetInt("LetStay") != 1)
                {
                    PlayerPrefs.SetInt("ThirdPackBoolean", 1);
                }
                GameObject.Find("Pack3Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack4Timer")
            {
                if (PlayerPrefs.GetInt("LetStay") != 1)
                {
                    PlayerPrefs.SetInt("FourthPackBoolean", 1);
                }
                GameObject.Find("Pack4Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack5Timer")
            {
                if (PlayerPrefs.GetInt("LetStay") != 1)
                {
                    PlayerPrefs.SetInt("FifthPackBoolean", 1);
                }
                GameObject.Find("Pack5Timer").SetActive(false);
                return;
            }
        }
    }

    /// <summary>
    /// Recomputes the remaining time from the clock each frame instead of counting down, so time
    /// that passed while the app was closed is included.
    /// </summary>
    void LateUpdate () {
        TimeSpan difference = DateTime.Now - aloitusaika;
        TimeSpan left = kesto - difference;

        
        // Once the span is negative, every component is zero or below, so an expired window shows
        // 00:00:00 rather than a minus sign.
        if (left.Minutes >= 0 && left.Seconds >= 0 && left.Hours >= 0)
        {
            // Above one hour the hours come from TotalHours, so days roll into hours: 3 days 4 h 5
            // m 6 s shows as "76:05:06"; below one hour Hours is 0 and shows "00".
            if(left.TotalHours >= 24)
            {
                GetComponent<Text>().text = Math.Floor(left.TotalHours).ToString("00") + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
            }
            else if(left.Hours >= 1)
            {
                GetComponent<Text>().text = Math.Floor(left.TotalHours).ToString("00") + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
            }
            else
            {
                GetComponent<Text>().text = left.Hours.ToString("00") + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
            }
        }
        else
        {
            GetComponent<Text>().text = "00:00:00";
        }

        // Applies at six hours or less, including after expiry. A Pack1Timer, whose window is one
        // hour, is therefore red from the start.
        if(left.TotalHours <= 6)
        {
            muutapunaseks.color = new Color32(255, 0, 86, 255);
        }

        // Unlike Awake, this branch writes the pack flag whatever LetStay holds. It first makes
        // the pack's two buttons non-interactable when the first of them is found.
        if (left.TotalSeconds <= 0)
        {
            // Each name maps to its own buttons and flag: Pack1 to F1, Pack2 to F2, Pack3 to F12,
            // Pack4 to F13 and Pack5 to F3. Only Pack1 also destroys tuttivalo.
            if (this.name == "Pack1Timer")
            {
                if (GameObject.Find("F1"))
                {
                    GameObject.Find("F1").GetComponent<Button>().interactable = false;
                    GameObject.Find("F1lisanappi").GetComponent<Button>().interactable = false;
                }
                if (GameObject.Find("tuttivalo"))
                {
                    Destroy(GameObject.Find("tuttivalo"));
                }
                PlayerPrefs.SetInt("FirstPackBoolean", 1);
                GameObject.Find("Pack1Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack2Timer")
            {
                if (GameObject.Find("F2"))
                {
                    GameObject.Find("F2").GetComponent<Button>().interactable = false;
                    GameObject.Find("F2lisanappi").GetComponent<Button>().interactable = false;
                }
                PlayerPrefs.SetInt("SecondPackBoolean", 1);
                GameObject.Find("Pack2Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack3Timer")
            {
                if (GameObject.Find("F12"))
                {
                    GameObject.Find("F12").GetComponent<Button>().interactable = false;
                    GameObject.Find("F12lisanappi").GetComponent<Button>().interactable = false;
                }
                PlayerPrefs.SetInt("ThirdPackBoolean", 1);
                GameObject.Find("Pack3Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack4Timer")
            {
                if (GameObject.Find("F13"))
                {
                    GameObject.Find("F13").GetComponent<Button>().interactable = false;
                    GameObject.Find("F13lisanappi").GetComponent<Button>().interactable = false;
                }
                PlayerPrefs.SetInt("FourthPackBoolean", 1);
                GameObject.Find("Pack4Timer").SetActive(false);
                return;
            }
            if (this.name == "Pack5Timer")
            {
                if (GameObject.Find("F3"))
                {
                    GameObject.Find("F3").GetComponent<Button>().interactable = false;
                    GameObject.Find("F3lisanappi").GetComponent<Button>().interactable = false;
                }
                PlayerPrefs.SetInt("FifthPackBoolean", 1);
                GameObject.Find("Pack5Timer").SetActive(false);
                return;
            }
        }

    }
}
