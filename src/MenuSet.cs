/*
 * Title-menu flow. StartButton either asks the player through checkUI or goes straight to
 * GameStart, and GameStart opens the game world according to GameTime[0], acting only on the
 * values 1 and 2. Starting fades the menu out, clears justSee, shows MainUI, picks background
 * music by moment[0] and calls Open on the first twelve WorkHouse entries. OpenMenu reverses this:
 * it takes the function UI flag, hides MainUI and switches the music.
 */
using UnityEngine;
using UnityEngine.UI;

using Fungus;
public class MenuSet : MonoBehaviour {


    private Animator anim;
    private GameManager gameManager;
    [SerializeField]
    private Flowchart flowChart;
    private GameObject mainUI;
    [SerializeField]
    private GameObject menuBt;
    [SerializeField]
    private GameObject futureBall;
    [SerializeField]
    private GameObject checkUI;
    [SerializeField]
    private WorkHouse[] allHouse;
    [SerializeField]
    private Text checkText;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
        // MainUI is found by name once here; GameObject.Find skips inactive objects, so MainUI
        // must be active when Start runs.
        mainUI = GameObject.Find("MainUI");
    }


    public void GameStart(bool teachCheck)
    {
        if (GameManager.GameTime[0] == 1)
        {
            if (teachCheck)
            {
                flowChart.ExecuteBlock("StartTeach");
                gameManager.TeachMath();
            }
            else
            {
                if (GameManager.moment[0] == 3)
                    gameManager.BgmSwitch(6);
                else
                    gameManager.BgmSwitch(7);
                gameManager.teach = 1;
                gameManager.CloseFuntionUI();
            }
            checkUI.SetActive(false);
            anim.Play("fadeOut");
            gameManager.justSee = false;
            mainUI.SetActive(true);
            futureBall.SetActive(false);
            // allHouse must hold at least twelve entries, or this loop throws an index error.
            for (int i = 0; i < 12; ++i)
            {
                allHouse[i].Open();
            }
        }
        if (GameManager.GameTime[0] == 2)
        {
            gameManager.teach = 1;
            // On the second playthrough a true flag does not start the game: it only hides the
            // prompt and shows the menu button.
            if (teachCheck)
            {
                checkUI.SetActive(false);
                MenuBt(true);
            }
            else
            {
                checkUI.SetActive(false);
                anim.Play("fadeOut");
                gameManager.CloseFuntionUI();
                gameManager.justSee = false;
                mainUI.SetActive(true);
                if (GameManager.moment[0] == 3)
                    gameManager.BgmSwitch(6);
                else
                    gameManager.BgmSwitch(7);
                futureBall.SetActive(true);
                for (int i = 0; i < 12; ++i)
                {
                    allHouse[i].Open();
                }
            }
        }
    }

    public void OpenMenu()
    {
        gameManager.canUseHouse = false;
        gameManager.UseFuntionUI = true;
        mainUI.SetActive(false);
        gameManager.BgmSwitch(23);
        gameManager.justSee = true;
    }
    public void MenuBt(bool Open)
    {
        if (Open)
            menuBt.SetActive(true);
        else
            menuBt.SetActive(false);
    }

    public void StartButton()
    {
        // With teach at 0 the prompt text depends on GameTime[0], and any value below 2 uses the
        // first question.
        if (gameManager.teach == 0)
        {
            if (GameManager.GameTime[0] < 2)
            {
                checkText.text = "請問要跳過教學嗎？";
                checkUI.SetActive(true);
            }
            else
            {
                checkText.text = "請問要進入2週目嗎？";
                checkUI.SetActive(true);
            }
        }
        // This is checked after the first branch, but that branch never changes teach, so a value
        // of 0 only shows the prompt.
        if (gameManager.teach == 1)
            GameStart(false);
    }
}
