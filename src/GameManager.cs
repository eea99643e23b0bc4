using UnityEngine;
using Fungus;

/// <summary>
/// The game's state, shared by every script, on the scene object "Game". Index 0 of each
/// four-entry array is the game in play, 1 to 3 the save slots.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static int[] GameTime = new int[4] { 1, 0, 0, 0 };
    public static int[] playTime = new int[4];
    public static int[] playPart = new int[4];
    public static int[] weekDay = new int[4] { 1, 0, 0, 0 };
    public static int[] WorkTime = new int[4];
    // 1 morning, 2 noon, 3 evening.
    public static int[] moment = new int[4] { 1, 0, 0, 0 };
    public static int[] useKnightHouse = new int[4];
    public static string[] targetHouseSave = new string[4];
    public static string targetHouse;
    public static int savePart;

    public static int[] BossPower = new int[6], BossPower1 = new int[6], BossPower2 = new int[6], BossPower3 = new int[6];
    public static int[] KinghtPower = new int[6], KinghtPower1 = new int[6], KinghtPower2 = new int[6], KinghtPower3 = new int[6];

    public static int[] npcEnd = new int[10], npcEnd1 = new int[10], npcEnd2 = new int[10], npcEnd3 = new int[10];
    public static int[] npcFavor = new int[10], npcFavor1 = new int[10], npcFavor2 = new int[10], npcFavor3 = new int[10];
    public static int[] npcFavorLevel = new int[10], npcFavorLevel1 = new int[10], npcFavorLevel2 = new int[10], npcFavorLevel3 = new int[10];
    public static int[] bossWork = new int[10], bossWork1 = new int[10], bossWork2 = new int[10], bossWork3 = new int[10];
    public static int[] knightWork = new int[10], knightWork1 = new int[10], knightWork2 = new int[10], knightWork3 = new int[10];

    public static int[] unlockWork = new int[12], unlockWork1 = new int[12], unlockWork2 = new int[12], unlockWork3 = new int[12];
    public static int[] bossEnd = new int[9], knightEnd = new int[9];
    public static int[] trophy = new int[16], unLockedTrophy = new int[16];

    // The calendar's month (12, 1 or 2) and date; day is the weekday, 1 to 7.
    public static int month = 12, date = 1, day = 1;
    // Whose skills PowerScore counts: 1 the boss, 2 the knight.
    public static int getGril = 1;

    // The title menu holds the function UI until a game starts.
    public bool UseFuntionUI = true, canUseHouse, skipYesNo, justSee = true;
    public int teach;
    // Indexed with the date, so 32 entries.
    public bool[] workDay_Dec = new bool[32], workDay_Jan = new bool[32], workDay_Feb = new bool[32];

    [SerializeField] private AudioClip[] bgm = new AudioClip[33];
    [SerializeField] private Transform choseMark;
    [SerializeField] private Flowchart flowChart;
    private AudioSource audioSource;
    private float playSeconds;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Play time counts in whole minutes, only while a game is played.
        if (justSee)
        {
            return;
        }
        playSeconds += Time.deltaTime;
        if (playSeconds >= 60f)
        {
            playSeconds -= 60f;
            playTime[0]++;
        }
    }

    public void CloseFuntionUI()
    {
        UseFuntionUI = false;
        canUseHouse = true;
    }

    public void BgmSwitch(int number)
    {
        audioSource.clip = bgm[number];
        audioSource.Play();
    }

    public void ChoseHouse(Vector2 position)
    {
        choseMark.position = position;
    }

    /// <summary>
    /// The answer to the WorkHouse question: "yes" runs the chosen house's own block, anything
    /// else backs out so houses can be tapped again.
    /// </summary>
    public void GoHouse(string order)
    {
        if (order == "yes")
        {
            flowChart.ExecuteBlock(targetHouse);
        }
        else
        {
            CloseFuntionUI();
        }
    }

    /// <summary>
    /// Sets the tutorial going; the function UI stays claimed until the StartTeach story releases
    /// it.
    /// </summary>
    public void TeachMath()
    {
        teach = 0;
        UseFuntionUI = true;
        canUseHouse = false;
    }

    /// <summary>
    /// Applies what the live game keeps under another name, after a slot is copied into index 0.
    /// </summary>
    public void LoadData()
    {
        day = weekDay[0];
    }
}
