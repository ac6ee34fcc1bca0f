using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Holds the one activation time that every pack timer counts from. It is set at the first launch
/// and kept in PlayerPrefs, so the pack windows go on across launches.
/// </summary>
public class FreeToPlay : MonoBehaviour {

    public DateTime aktivointiaika;

    void Awake () {
        if (PlayerPrefs.HasKey("aktivointiaika"))
        {
            aktivointiaika = DateTime.Parse(PlayerPrefs.GetString("aktivointiaika"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
        else
        {
            aktivointiaika = DateTime.Now;
            PlayerPrefs.SetString("aktivointiaika", aktivointiaika.ToString("o"));
            PlayerPrefs.Save();
        }
    }
}
