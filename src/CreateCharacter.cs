/*
 * Builds the player's look. Each Change method moves an index through a sprite list by a step,
 * wraps it at either end and shows the chosen sprite on its Image; skin and hair have separate
 * male and female lists. Switching gender refreshes every slot, and female characters get the
 * first beard sprites whatever the stored indices are.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreateCharacter : MonoBehaviour
{

    public GameObject playerBase;
    public GameObject hairBase;
    public GameObject beardBase;
    public GameObject beardTop;
    public int i_mskin;
    public int i_fskin;
    public int i_mhair;
    public int i_fhair;
    public int i_beard;
    public int i_beardTop;

    public bool male = true;

    public List<Sprite> maleSkins = new List<Sprite>();
    public List<Sprite> femaleSkins = new List<Sprite>();
    public List<Sprite> maleHairs = new List<Sprite>();
    public List<Sprite> femaleHairs = new List<Sprite>();
    public List<Sprite> beards = new List<Sprite>();
    public List<Sprite> beardsTop = new List<Sprite>();

    void Start()
    {
    }

    /// <summary>
    /// The beard and moustache labels fade to alpha 0.2 for female and go back to 1 for male. Each
    /// Change call with a step of 0 then redraws its slot from the stored index, using the new
    /// gender's lists.
    /// </summary>
    public void ChangeGender(bool b_male)
    {
        male = b_male;
        if(!male)
        {
            GameObject.Find("SakalText").GetComponent<Text>().color = new Color(GameObject.Find("SakalText").GetComponent<Text>().color.r,GameObject.Find("SakalText").GetComponent<Text>().color.g,GameObject.Find("SakalText").GetComponent<Text>().color.b,.2f);
            GameObject.Find("BiyikText").GetComponent<Text>().color = new Color(GameObject.Find("BiyikText").GetComponent<Text>().color.r, GameObject.Find("BiyikText").GetComponent<Text>().color.g, GameObject.Find("BiyikText").GetComponent<Text>().color.b, .2f);
        }
        else
        {
            GameObject.Find("SakalText").GetComponent<Text>().color = new Color(GameObject.Find("SakalText").GetComponent<Text>().color.r, GameObject.Find("SakalText").GetComponent<Text>().color.g, GameObject.Find("SakalText").GetComponent<Text>().color.b, 1);
            GameObject.Find("BiyikText").GetComponent<Text>().color = new Color(GameObject.Find("BiyikText").GetComponent<Text>().color.r, GameObject.Find("BiyikText").GetComponent<Text>().color.g, GameObject.Find("BiyikText").GetComponent<Text>().color.b, 1);
        }
        ChangeSkin(0);
        ChangeBeard(0);
        ChangeBeardTop(0);
        ChangeHair(0);
    }

    /// <summary>
    /// Steps i_beard through beards and shows the result on beardBase. Wrap example with 4 sprites:
    /// 3 + 1 = 4 goes to 0, and 0 − 1 = −1 goes to 3. A step that overshoots by more still lands on
    /// 0 or Count − 1 rather than wrapping by modulo.
    /// </summary>
    public void ChangeBeardTop(int num)
    {
        if(male)
        {
            i_beard += num;

            if(i_beard >= beards.Count)
            {
                i_beard = 0;
            }
			else if(i_beard < 0)
			{
				i_beard = beards.Count - 1;
			}
			
            beardBase.GetComponent<Image>().sprite = beards[i_beard];
        }
        else
        {
            // The index is left untouched, so the male choice comes back on switching gender
            // again.
            beardBase.GetComponent<Image>().sprite = beards[0];
        }
    }

    /// <summary>
    /// Steps i_beardTop through beardsTop and shows the result on beardTop, wrapping as in
    /// ChangeBeardTop.
    /// </summary>
    public void ChangeBeard(int num)
    {
        if (male)
        {
            i_beardTop += num;

            if (i_beardTop >= beardsTop.Count)
            {
                i_beardTop = 0;
            }
			else if(i_beardTop < 0)
			{
				i_beardTop = beardsTop.Count - 1;
			}
			
            beardTop.GetComponent<Image>().sprite = beardsTop[i_beardTop];
        }
        else
        {
            beardTop.GetComponent<Image>().sprite = beardsTop[0];
        }
    }

    /// <summary>
    /// Male and female hair keep separate indices, so each gender remembers its own pick.
    /// </summary>
    public void ChangeHair(int num)
    {
        if(male)
        {
            i_mhair += num;

            if(i_mhair >= maleHairs.Count)
            {
                i_mhair = 0;
            }
			else if(i_mhair < 0)
			{
				i_mhair = maleHairs.Count - 1;
			}

            hairBase.GetComponent<Image>().sprite = maleHairs[i_mhair];
        }
        else
        {
            i_fhair += num;

            if (i_fhair >= femaleHairs.Count)
            {
                i_fhair = 0;
            }
			else if(i_fhair < 0)
			{
				i_fhair = femaleHairs.Count - 1;
			}

            hairBase.GetComponent<Image>().sprite = femaleHairs[i_fhair];
        }
    }

    /// <summary>
    /// An empty list makes the sprite lookup throw, because the index is set to 0 or −1 before
    /// indexing.
    /// </summary>
    public void ChangeSkin(int num)
    {
        if(male)
        {
            i_mskin += num;

            if(i_mskin >= maleSkins.Count)
            {
                i_mskin = 0;
            }
			else if(i_mskin < 0)
			{
				i_mskin = maleSkins.Count - 1;
			}
			
            playerBase.GetComponent<Image>().sprite = maleSkins[i_mskin];
        }
        else
        {
			i_fskin += num;
			
			if(i_fskin >= femaleSkins.Count)
			{
				i_fskin = 0;
			}
			else if(i_fskin < 0)
			{
				i_fskin = femaleSkins.Count - 1;
			}
			
			playerBase.GetComponent<Image>().sprite = femaleSkins[i_fskin];
        }
    }

}
