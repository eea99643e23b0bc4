/*
 * Animated stat readout. CountScore arms a run of about three seconds, which Update plays frame by
 * frame. Each frame AddValue moves six cached values toward the current stats in GameManager's
 * static BossPower or KinghtPower arrays, picked by getGril being 1 or 2, and writes them to texts
 * and sliders. During the first 0.2 seconds colorChange tints each stat by whether its cached
 * value already equals the real one. The caches live across runs, so each run animates from the
 * values the previous run reached, and the first run starts from 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class PowerScore : MonoBehaviour
{
    [SerializeField]
    private Text[] score_Text;
    [SerializeField]
    private Image[] scoreSlider_Image;
    /// <summary>
    /// These start at 0 and persist between runs; each holds the values the bars last showed for
    /// its character.
    /// </summary>
    private float[] BossPower_BackUp = new float[6];
    private float[] KnightPower_BackUp = new float[6];
    [SerializeField]
    private Text[] score_Word = new Text[6];
    [SerializeField]
    private Slider[] score_Slider = new Slider[6];
    [SerializeField]
    private Image[] sliderBack_Image = new Image[6];
    /// <summary>
    /// Multiplies elapsed time to form the Lerp fraction, so the bars snap to their targets once
    /// time reaches 1 / speed.
    /// </summary>
    public float speed;
    private float time;
    private bool use;

	// Use this for initialization
	void Start () {
	
	}
	
    public void CountScore()
    {
        use = true;
    }
	// Update is called once per frame
	void Update () {
		if (use)
        {
            // The check comes before time is increased, so the first frame of every run recolors,
            // using caches that still hold the previous run's end values.
            if (time < 0.2f)
                colorChange();
            time += Time.deltaTime;
                AddValue();
            // After more than three seconds the run ends and time resets, so the next CountScore
            // starts from a fraction of 0.
            if (time > 3f)
            {
                use = false;
                time = 0;
            }
        }
	}

    private void colorChange()
    {
        for (int i = 0; i < 6; ++i)
        {
            // Values of getGril other than 1 and 2 leave all the colors as they are.
            if (GameManager.getGril == 1)
            {
                // This is an exact float comparison: a stat that has not changed since the last
                // run matches and is tinted orange, and a changed one is set to white.
                if (BossPower_BackUp[i] == GameManager.BossPower[i])
                {
                    score_Text[i].color = new Color32(255, 181, 75, 255);
                    score_Word[i].color = new Color32(255, 181, 75, 255);
                    scoreSlider_Image[i].color = new Color32(255, 181, 75, 255);
                    sliderBack_Image[i].color = new Color32(255, 181, 75, 255);
                }
                else
                {
                    score_Text[i].color = new Color32(255, 255, 255, 255);
                    score_Word[i].color = new Color32(255, 255, 255, 255);
                    scoreSlider_Image[i].color = new Color32(255, 255, 255, 255);
                    sliderBack_Image[i].color = new Color32(255, 255, 255, 255);
                }
            }
            if (GameManager.getGril == 2)
            {
                if (KnightPower_BackUp[i] == GameManager.KinghtPower[i])
                {
                    score_Text[i].color = new Color32(255, 181, 75, 255);
                    score_Word[i].color = new Color32(255, 181, 75, 255);
                    scoreSlider_Image[i].color = new Color32(255, 181, 75, 255);
                    sliderBack_Image[i].color = new Color32(255, 181, 75, 255);
                }
                else
                {
                    score_Text[i].color = new Color32(255, 255, 255, 255);
                    score_Word[i].color = new Color32(255, 255, 255, 255);
                    scoreSlider_Image[i].color = new Color32(255, 255, 255, 255);
                    sliderBack_Image[i].color = new Color32(255, 255, 255, 255);
                }
            }
        }
    }
    private void AddValue()
    {
        /////男的時候技能
        if (GameManager.getGril == 1)
        {
            // Mathf.Lerp clamps the fraction to 0..1. Example with speed 2: at time 0.25 the
            // fraction is 0.5, so a cache of 10 and a stat of 20 give 15; once time is 0.5 or more
            // the cache lands exactly on 20.
            BossPower_BackUp[0] = Mathf.Lerp(BossPower_BackUp[0], GameManager.BossPower[0], time * speed);
            // Format "0" rounds the shown text to a whole number, while the slider gets the
            // unrounded value.
            score_Text[0].text = BossPower_BackUp[0].ToString("0");
            score_Slider[0].value = BossPower_BackUp[0];

            BossPower_BackUp[1] = Mathf.Lerp(BossPower_BackUp[1],GameManager.BossPower[1], time * speed);
            score_Text[1].text = BossPower_BackUp[1].ToString("0");
            score_Slider[1].value = BossPower_BackUp[1];

            BossPower_BackUp[2] = Mathf.Lerp(BossPower_BackUp[2], GameManager.BossPower[2], time * speed);
            score_Text[2].text = BossPower_BackUp[2].ToString("0");
            score_Slider[2].value = BossPower_BackUp[2];

            BossPower_BackUp[3] = Mathf.Lerp(BossPower_BackUp[3], GameManager.BossPower[3], time * speed);
            score_Text[3].text = BossPower_BackUp[3].ToString("0");
            score_Slider[3].value = BossPower_BackUp[3];

            BossPower_BackUp[4] = Mathf.Lerp(BossPower_BackUp[4], GameManager.BossPower[4], time * speed);
            score_Text[4].text = BossPower_BackUp[4].ToString("0");
            score_Slider[4].value = BossPower_BackUp[4];

            BossPower_BackUp[5] = Mathf.Lerp(BossPower_BackUp[5], GameManager.BossPower[5], time * speed);
            score_Text[5].text = BossPower_BackUp[5].ToString("0");
            score_Slider[5].value = BossPower_BackUp[5];
        }
        /////女的時候技能

        if (GameManager.getGril == 2)
        {
            KnightPower_BackUp[0] = Mathf.Lerp(KnightPower_BackUp[0], GameManager.KinghtPower[0], time * speed);
            score_Text[0].text = KnightPower_BackUp[0].ToString("0");
            score_Slider[0].value = KnightPower_BackUp[0];

            KnightPower_BackUp[1] = Mathf.Lerp(KnightPower_BackUp[1], GameManager.KinghtPower[1], time * speed);
            score_Text[1].text = KnightPower_BackUp[1].ToString("0");
            score_Slider[1].value = KnightPower_BackUp[1];

            KnightPower_BackUp[2] = Mathf.Lerp(KnightPower_BackUp[2], GameManager.KinghtPower[2], time * speed);
            score_Text[2].text = KnightPower_BackUp[2].ToString("0");
            score_Slider[2].value = KnightPower_BackUp[2];

            KnightPower_BackUp[3] = Mathf.Lerp(KnightPower_BackUp[3],GameManager.KinghtPower[3], time * speed);
            score_Text[3].text = KnightPower_BackUp[3].ToString("0");
            score_Slider[3].value = KnightPower_BackUp[3];

            KnightPower_BackUp[4] = Mathf.Lerp(KnightPower_BackUp[4], GameManager.KinghtPower[4], time * speed);
            score_Text[4].text = KnightPower_BackUp[4].ToString("0");
            score_Slider[4].value = KnightPower_BackUp[4];

            KnightPower_BackUp[5] = Mathf.Lerp(KnightPower_BackUp[5], GameManager.KinghtPower[5], time * speed);
            score_Text[5].text = KnightPower_BackUp[5].ToString("0");
            score_Slider[5].value = KnightPower_BackUp[5];
        }
    }
}
