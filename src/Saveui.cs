/*
 * Drives the save/load panel. It labels each slot from GameManager's slot data, records which slot
 * the player picked, and asks for confirmation. It then either stores the running game into that
 * slot or restores the slot into the running game. Open claims the shared UI flags and fills the
 * labels, Order sets saveNumber and the prompt text, and OpenCheck shows the yes/no box.
 * SaveOrLoad does the copying, calls SaveOrLoad.Save and Load for persistence, and after a load
 * hands off to GameManager.LoadData and MenuSet.GameStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class Saveui : MonoBehaviour
{
    [SerializeField]
    private Text check;
    private Animator anim;
    [SerializeField]
    private GameObject yesNoCheck;
    private GameManager gameManager;
    [SerializeField]
    private SaveOrLoad saveorLoad;
    [SerializeField]
    private MenuSet menuSet;
    /// <summary>
    /// Chosen slot, 1 to 3; it stays 0 until Order is called, which keeps OpenCheck from showing
    /// the prompt.
    /// </summary>
    private int saveNumber;
    [SerializeField]
    private Text[] target_word = new Text[4], Value_Word = new Text[4];
    /// <summary>
    /// Scratch label strings for indices 0 to 3, reused between refreshes.
    /// </summary>
    private string[] moment_str = new string[4], gametime = new string[4];

    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
    }
    /// <summary>
    /// Does nothing if another panel already holds UseFuntionUI; the argument is passed on to
    /// SaveOrLoadOpen.
    /// </summary>
    public void Open(string saveOrLod)
    {
        if (!gameManager.UseFuntionUI)
        {
            gameManager.canUseHouse = false;
            gameManager.UseFuntionUI = true;
            anim.Play("SaveOpen");
            SaveOrLoadOpen(saveOrLod);
        }
    }
    void SaveOrLoadOpen(string order)
    {
        // Index 0 is the running game and 1 to 3 are slots, so all four label rows share this
        // loop.
        for (int i = 0; i < 4; i++)
        {
            // GameTime 0 or 1 is labelled as the first playthrough, anything higher as the second.
            if (GameManager.GameTime[i] <= 1)
            {
                gametime[i] = "一周目";
            }
            else
            {
                gametime[i] = "二周目";
            }
            // Moment values other than 1, 2 or 3 leave the previous string for that index in
            // place.
            if (GameManager.moment[i] == 1)
            {
                moment_str[i] = "早";
            }
            if (GameManager.moment[i] == 2)
            {
                moment_str[i] = "中";
            }
            if (GameManager.moment[i] == 3)
            {
                moment_str[i] = "晚";
            }
            // Slots with no play time keep whatever text the label already had. Example: GameTime
            // 2, playPart 5, moment 3 and playTime 40 give "二周目/經過5回合/晚/40分鐘".
            if (GameManager.playTime[i] > 0)
            {
                Value_Word[i].text = gametime[i] + "/經過" + GameManager.playPart[i].ToString() + "回合/" + moment_str[i] + "/" + GameManager.playTime[i].ToString() + "分鐘";
                target_word[i].text = "所在地：" + GameManager.targetHouseSave[i];
            }
        }
    }
    public void OpenCheck()
    {
        // Guards against confirming before any slot was picked.
        if (saveNumber > 0)
        {
            yesNoCheck.SetActive(true);
        }
    }
    public void Order(int number)
    {
        saveNumber = number;
        // The prompt asks whether to overwrite record N, the slot just picked.
        check.text = "是否要覆蓋記錄" + number.ToString();
    }
    public void SaveOrLoad(string order)
    {
        // Must come before saveorLoad.Save, which reads savePart to decide which slot key receives
        // index 0's scalar data.
        GameManager.savePart = saveNumber;
        if (order == "Save")
        {
            // Copies the working arrays into the suffixed fields for the chosen slot; per-slot
            // scalars such as GameTime are not copied here but routed by Save through savePart.
            for (int i = 0; i < 10; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.npcFavorLevel1[i] = GameManager.npcFavorLevel[i];
                    GameManager.npcEnd1[i] = GameManager.npcEnd[i];
                    GameManager.npcFavor1[i] = GameManager.npcFavor[i];
                    GameManager.bossWork1[i] = GameManager.bossWork[i];
                    GameManager.knightWork1[i] = GameManager.knightWork[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.npcFavorLevel2[i] = GameManager.npcFavorLevel[i];
                    GameManager.npcEnd2[i] = GameManager.npcEnd[i];
                    GameManager.npcFavor2[i] = GameManager.npcFavor[i];
                    GameManager.bossWork2[i] = GameManager.bossWork[i];
                    GameManager.knightWork2[i] = GameManager.knightWork[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.npcFavorLevel3[i] = GameManager.npcFavorLevel[i];
                    GameManager.npcEnd3[i] = GameManager.npcEnd[i];
                    GameManager.npcFavor3[i] = GameManager.npcFavor[i];
                    GameManager.bossWork3[i] = GameManager.bossWork[i];
                    GameManager.knightWork3[i] = GameManager.knightWork[i];
                }
            }
            for (int i = 0; i < 6; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.BossPower1[i] = GameManager.BossPower[i];
                    GameManager.KinghtPower1[i] = GameManager.KinghtPower[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.BossPower2[i] = GameManager.BossPower[i];
                    GameManager.KinghtPower2[i] = GameManager.KinghtPower[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.BossPower3[i] = GameManager.BossPower[i];
                    GameManager.KinghtPower3[i] = GameManager.KinghtPower[i];
                }
            }
            for (int i = 0; i < 12; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.unlockWork1[i] = GameManager.unlockWork[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.unlockWork2[i] = GameManager.unlockWork[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.unlockWork3[i] = GameManager.unlockWork[i];
                }
            }
            // Save writes to PlayerPrefs, then Load reads every slot back, so GameTime[saveNumber]
            // and the others now hold the values just stored from index 0.
            saveorLoad.Save();
            saveorLoad.Load();
        }
        if (order == "Load")
        {
            // A slot with playTime below 1 counts as empty: loading stops here, the panel stays
            // open and the labels are not refreshed.
            if (GameManager.playTime[saveNumber] < 1)
            {
                return;
            }
            anim.Play("SaveClose");
            for (int i = 0; i < 10; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.npcFavorLevel[i] = GameManager.npcFavorLevel1[i];
                    GameManager.npcEnd[i] = GameManager.npcEnd1[i];
                    GameManager.npcFavor[i] = GameManager.npcFavor1[i];
                    GameManager.bossWork[i] = GameManager.bossWork1[i];
                    GameManager.knightWork[i] = GameManager.knightWork1[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.npcFavorLevel[i] = GameManager.npcFavorLevel2[i];
                    GameManager.npcEnd[i] = GameManager.npcEnd2[i];
                    GameManager.npcFavor[i] = GameManager.npcFavor2[i];
                    GameManager.bossWork[i] = GameManager.bossWork2[i];
                    GameManager.knightWork[i] = GameManager.knightWork2[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.npcFavorLevel[i] = GameManager.npcFavorLevel3[i];
                    GameManager.npcEnd[i] = GameManager.npcEnd3[i];
                    GameManager.npcFavor[i] = GameManager.npcFavor3[i];
                    GameManager.bossWork[i] = GameManager.bossWork3[i];
                    GameManager.knightWork[i] = GameManager.knightWork3[i];
                }
            }
            for (int i = 0; i < 6; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.BossPower[i] = GameManager.BossPower1[i];
                    GameManager.KinghtPower[i] = GameManager.KinghtPower1[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.BossPower[i] = GameManager.BossPower2[i];
                    GameManager.KinghtPower[i] = GameManager.KinghtPower2[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.BossPower[i] = GameManager.BossPower3[i];
                    GameManager.KinghtPower[i] = GameManager.KinghtPower3[i];
                }
            }
            for (int i = 0; i < 12; i++)
            {
                if (saveNumber == 1)
                {
                    GameManager.unlockWork[i] = GameManager.unlockWork1[i];
                }
                if (saveNumber == 2)
                {
                    GameManager.unlockWork[i] = GameManager.unlockWork2[i];
                }
                if (saveNumber == 3)
                {
                    GameManager.unlockWork[i] = GameManager.unlockWork3[i];
                }
            }
            // The slot's scalars are copied into index 0, the running game's data, before LoadData
            // and GameStart use it.
            GameManager.GameTime[0] = GameManager.GameTime[saveNumber];
            GameManager.playTime[0] = GameManager.playTime[saveNumber];
            GameManager.targetHouseSave[0] = GameManager.targetHouseSave[saveNumber];
            GameManager.playPart[0] = GameManager.playPart[saveNumber];
            GameManager.weekDay[0] = GameManager.weekDay[saveNumber];
            GameManager.WorkTime[0] = GameManager.WorkTime[saveNumber];
            GameManager.moment[0] = GameManager.moment[saveNumber];
            GameManager.useKnightHouse[0] = GameManager.useKnightHouse[saveNumber];
            gameManager.LoadData();
            menuSet.GameStart(false);
        }
        // Refreshes the slot labels so a save shows its new values at once.
        SaveOrLoadOpen("null");
    }
}
