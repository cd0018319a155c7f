using UnityEngine;
/// <summary>
/// Masalar
/// </summary>
public class Table : MonoBehaviour
{
    /// <summary>
    /// Yukle matches this against GameManager.TableID to find the player's table.
    /// </summary>
    public int ID;// Id ardışık olmalı
    bool Stunned = false;
    public float Point = 0;
    public float Percentage
    {
        get
        {
            // The score bar is full at 900 points; for example 450 gives 0.5. It is not clamped,
            // so it can exceed 1.
            return Point / 900.0f;
        }
    }
    public string JammerName;
    public Sprite JammerPhoto;
    float StunTime;
    // Update is called once per frame
    void Update()
    {
        if (!Stunned)
        {

            // Each unstunned second adds one point.
            Point += Time.deltaTime;// Her saniye bir puan kusturu (deltaTime = 1f)

        }
        else
        {
            StunTime -= Time.deltaTime;
            if (StunTime <= 0)
            {
                Stunned = false;
            }
        }
    }
    /// <summary>
    /// Masaya sersemleme uygular
    /// </summary>
    /// <param name="time">Süre</param>
    public void Stun(float time)
    {
        Stunned = true;
        // A new stun replaces the remaining time rather than adding to it.
        StunTime = time;
    }

}
