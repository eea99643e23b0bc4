/*
 * Skill panel that alternates, on each opening, between the two characters' six stats held in
 * GameManager's static BossPower and KinghtPower arrays. Open is refused while another function UI
 * holds UseFuntionUI; otherwise it takes that flag, plays the opening animation and calls Score.
 * Score writes each stat to a text and a slider, sums them into the total label, shows the
 * matching face object and picks one of six random outfit and background sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Fungus;
public class GrilScore : MonoBehaviour {

    private GameManager gameManager;
    [SerializeField]
    private Text Alltext;
    private Animator anim;
    [SerializeField]
    private Image Boss_render;
    [SerializeField]
    private Image Knight_render;
    [SerializeField]
    private Image kback_render;
    [SerializeField]
    private Image bback_render;

    [SerializeField]
    private Sprite[] boss_drass = new Sprite[6];
    [SerializeField]
    private Sprite[] knight_drass = new Sprite[6];
    [SerializeField]
    private Sprite[] knight_back = new Sprite[6];
    [SerializeField]
    private Sprite[] boss_back = new Sprite[6];

    [SerializeField]
    private Text[] score_Text = new Text[6];
    [SerializeField]
    private Slider[] score_Slider = new Slider[6];
    /// <summary>
    /// Gril starts at 1 and Score increments it before use, so the first opening shows character 2,
    /// the next one character 1, and so on.
    /// </summary>
    private int Gril = 1;

    [SerializeField]
    private GameObject[] GrilFace = new GameObject[2];

	// Use this for initialization
	void Start () {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
	}
	
    public void Open()
    {
        if (!gameManager.UseFuntionUI)
        {
            gameManager.canUseHouse = false;
            gameManager.UseFuntionUI = true;
            anim.Play("GrilOpen");
            Score();
        }
    }
    public void Score()
    {
        ///////打工技能值
        /////男的時候技能
        int Alldata = 0;
        // Range with int bounds excludes the upper bound, giving 0 to 5, one index for each of the
        // six sprites in every outfit and background array.
        int faceR = UnityEngine.Random.Range(0, 6);
        Gril++;
        // Wraps 3 back to 1, so Gril only ever holds 1 or 2 when the branches below are checked.
        if (Gril > 2)
            Gril = 1;
            
        if (Gril == 1)
        {
            for (int i = 0; i < 6; ++i)
            {
                score_Text[i].text = GameManager.BossPower[i].ToString();
                score_Slider[i].value = GameManager.BossPower[i];
                Alldata += GameManager.BossPower[i];
                GrilFace[0].SetActive(true);
                GrilFace[1].SetActive(false);
            }
            Boss_render.sprite = boss_drass[faceR];
            bback_render.sprite = boss_back[faceR];
        }
        /////女的時候技能
        if (Gril ==2)
        {
            for (int i = 0; i < 6; ++i)
            {
                score_Text[i].text = GameManager.KinghtPower[i].ToString();
                score_Slider[i].value = GameManager.KinghtPower[i];
                Alldata += GameManager.KinghtPower[i];
                GrilFace[1].SetActive(true);
                GrilFace[0].SetActive(false);
            }
            Knight_render.sprite = knight_drass[faceR];
            kback_render.sprite = knight_back[faceR];
        }
        // Example: stats of 3, 5, 0, 2, 4 and 1 give a total label of 15.
        Alltext.text = Alldata.ToString();
    }
}
