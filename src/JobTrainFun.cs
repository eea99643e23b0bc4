/*
 * Training-house dialog logic driven by GameManager's static unlock, power and trophy arrays. Open
 * sums both characters' six powers into bossAll and knightAll and decides whether the unlock
 * button should show for the house named in targetHouse. It then passes a house number to the
 * Fungus flowchart, starts its JobTalk block, and shows the trophy button if any trophy slot
 * differs from its unlocked copy. UseUnlockHouse reuses those sums, so Open must run first; it
 * sets one pending unlock slot to 1 and runs the workHouseUnlock block.
 */
using UnityEngine;
using UnityEngine.UI;

using Fungus;

public class JobTrainFun : MonoBehaviour
{

    /// <summary>
    /// Recomputed in Open and read again in UseUnlockHouse; both stay 0 until Open has run once.
    /// </summary>
    private int bossAll;
    private int knightAll;

    [SerializeField]
    private Flowchart flow;

    private bool useUnLock;
    private int useHouse;

    private GameManager gameManager;
    [SerializeField]
    private GameObject unlockTrophy_Button;
    [SerializeField]
    private GameObject unlockHouse_Button;

    private bool[] workOpen = new bool[9];
    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
    }

    public void Open()
    {
        bossAll = 0;
        knightAll = 0;
        unlockHouse_Button.SetActive(false);
        // Powers are summed per character and each threshold is tested against either sum, so only
        // one character needs to pass it.
        for (int i = 0; i < 6; ++i)
        {
            bossAll += GameManager.BossPower[i];
            knightAll += GameManager.KinghtPower[i];
        }
        //輕鬆打工
        if (GameManager.targetHouse == "Job Training_1")
        {
            useHouse = 1;
            ////顯示解鎖
            if (GameManager.unlockWork[0] == 0)
                unlockHouse_Button.SetActive(true);
            if (GameManager.unlockWork[1] == 0)
            {
                if (bossAll > 50 || knightAll > 50)
                    unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[2] == 0)
            {
                if (bossAll > 100 || knightAll > 100)
                    unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[9] == 0)
            {
                if (bossAll > 180 || knightAll > 180)
                    unlockHouse_Button.SetActive(true);
            }
        }
        //打工練習場   
        if (GameManager.targetHouse == "Job Training_2")
        {
            useHouse = 2;
            if (GameManager.unlockWork[3] == 0)
            {
                // Merely opening this house while slot 3 is locked records trophy slot 1, and this
                // happens before the trophy comparison at the end of Open.
                GameManager.trophy[1] = 1;
                unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[4] == 0)
            {
                if (bossAll > 240 || knightAll > 240)
                    unlockHouse_Button.SetActive(true);
            }
            // Slots 5 and 8 also require GameTime[0] to be 2, the same extra test that
            // UseUnlockHouse applies.
            if (GameManager.unlockWork[5] == 0 && GameManager.GameTime[0] == 2)
            {
                if (bossAll > 400 || knightAll > 400)
                    unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[10] == 0)
            {
                if (bossAll > 600 || knightAll > 600)
                    unlockHouse_Button.SetActive(true);
            }
        }
        if (GameManager.targetHouse == "Job Training_3")
        {
            useHouse = 3;
            if (GameManager.unlockWork[6] == 0)
            {
                GameManager.trophy[2] = 1;
                unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[7] == 0)
            {
                if (bossAll > 800 || knightAll > 800)
                    unlockHouse_Button.SetActive(true);
            }
            if (GameManager.unlockWork[8] == 0 && GameManager.GameTime[0] == 2)
            {
                if (bossAll > 900 || knightAll > 900)
                    unlockHouse_Button.SetActive(true);
            }
        }
        // When teach is 0 the button is forced on and house 0 is sent to the flowchart; teach is
        // then set to 1, so later openings skip this step.
        if(gameManager.teach == 0)
        {
            unlockHouse_Button.SetActive(true);
            useHouse = 0;
            gameManager.teach = 1;
        }
        // The integer variable is set before the block starts, so JobTalk can read which house, or
        // 0, was chosen.
        flow.SetIntegerVariable("JobCharater", useHouse);
        flow.ExecuteBlock("JobTalk");

        // Returns at the first of the 16 slots whose values differ; the button is hidden only when
        // all 16 match.
        for (int i = 0; i < 16; ++i) {
            if (GameManager.unLockedTrophy[i] != GameManager.trophy[i])
            {
                unlockTrophy_Button.SetActive(true);
                return;
            }
        }
        unlockTrophy_Button.SetActive(false);
    }

    public void UseUnlockHouse()
    {
        // useUnLock becomes false once a slot is unlocked, so each call unlocks at most the first
        // eligible slot in the listed order; check records the same success for the button step at
        // the end.
        bool check = false;
        useUnLock = true;
        //輕鬆打工
        if (GameManager.targetHouse == "Job Training_1")
        {
            if (GameManager.unlockWork[0] == 0 && useUnLock)
            {
                GameManager.unlockWork[0] = 1;
                useUnLock = false;
                check = true;
            }
            if (GameManager.unlockWork[1] == 0 && useUnLock)
            {
                if (bossAll > 50 || knightAll > 50)
                {
                    GameManager.unlockWork[1] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
            if (GameManager.unlockWork[2] == 0 && useUnLock)
            {
                if (bossAll > 100 || knightAll > 100)
                {
                    GameManager.unlockWork[2] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
            if (GameManager.unlockWork[9] == 0 && useUnLock)
            {
                if (bossAll > 180 || knightAll > 180)
                {
                    GameManager.unlockWork[9] = 1;
                    useUnLock = false;
                    check = true;
                    GameManager.trophy[2] = 1;
                }
            }
        }
        //打工練習場   
        if (GameManager.targetHouse == "Job Training_2")
        {
            if (GameManager.unlockWork[3] == 0 && useUnLock)
            {
                GameManager.unlockWork[3] = 1;
                useUnLock = false;
                check = true;
            }
            if (GameManager.unlockWork[4] == 0 && useUnLock)
            {
                if (bossAll > 240 || knightAll > 240)
                {
                    GameManager.unlockWork[4] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
            if (GameManager.unlockWork[5] == 0 && useUnLock && GameManager.GameTime[0] == 2)
            {
                if (bossAll > 400 || knightAll > 400)
                {
                    GameManager.unlockWork[5] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
            if (GameManager.unlockWork[10] == 0 && useUnLock)
            {
                if (bossAll > 600 || knightAll > 600)
                {
                    GameManager.unlockWork[10] = 1;
                    useUnLock = false;
                    check = true;
                    GameManager.trophy[1] = 1;
                }
            }
        }
        //進階打工練習場
        if (GameManager.targetHouse == "Job Training_3")
        {
            if (GameManager.unlockWork[6] == 0 && useUnLock)
            {
                GameManager.unlockWork[6] = 1;
                useUnLock = false;
                check = true;
            }
            if (GameManager.unlockWork[7] == 0 && useUnLock)
            {
                if (bossAll > 800 || knightAll > 800)
                {
                    GameManager.unlockWork[7] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
            if (GameManager.unlockWork[8] == 0 && useUnLock && GameManager.GameTime[0] == 2)
            {
                if (bossAll > 900 || knightAll > 900)
                {
                    GameManager.unlockWork[8] = 1;
                    useUnLock = false;
                    check = true;
                }
            }
        }
        // The unlock block runs only after a successful unlock. When nothing was unlocked the
        // button is hidden; after a success it stays visible until Open evaluates it again.
        if (!useUnLock)
            flow.ExecuteBlock("workHouseUnlock");
        if (!check)
        unlockHouse_Button.SetActive(false);
    }

}
