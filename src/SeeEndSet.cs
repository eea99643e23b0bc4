/*
 * Runs the ending gallery. It lists boss, knight or NPC endings, naming the reached ones and
 * showing placeholders for the rest, and replays a chosen ending through a Fungus flowchart. Open
 * sets GameManager.justSee, merges NPC ending flags from all three slots, shows the knight list
 * first and starts scrolling. SeeWhoChange switches category and relabels, LookEnd plays the
 * ending with its music and background, and Leave hides the panel. LookEnd relies on seeWho having
 * been set by SeeWhoChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeeEndSet : MonoBehaviour
{
    private GameManager gameManager;
    [SerializeField]
    private Text[] EndName = new Text[10];
    [SerializeField]
    private GameObject all, BossSp, KnightSp, NpcSp;
    [SerializeField]
    private GameObject MainUI;
    [SerializeField]
    private Fungus.Flowchart flowChart;
    [SerializeField]
    private Animator menuAnim;
    [SerializeField]
    private Sprite[] bgSprite;
    [SerializeField]
    private SpriteRenderer bgSpRender;
    [SerializeField]
    private TouchMove touchMove;
    private bool use;
    [SerializeField]
    private RectTransform bt_pos;
    float Tway;
    /// <summary>
    /// Category shown: 1 boss, 2 knight, 3 NPC.
    /// </summary>
    private int seeWho = 2;
    [SerializeField]
    string[] bossEnd_Name = new string[9];
    [SerializeField]
    string[] knightEnd_Name = new string[9];
    [SerializeField]
    string[] npcEnd_Name = new string[10];
    /// <summary>
    /// An NPC ending counts as seen if any of the three slots reached it; entries are only ever set
    /// to 1 here, never cleared.
    /// </summary>
    int[] NpcEnd_Only = new int[10];
    /// <summary>
    /// Parallel to npcBGM and to bgSprite indices 0 to 9: entry i names the flowchart block and
    /// picks the music and background for NPC ending i.
    /// </summary>
    string[] npcHouseName = new string[] { "8-12", "Coffee", "Acer", "Rock Bot", "BlackCow", "Book", "Publishing", "Unicorn", "RedOcean", "Player Company" };
    int[] npcBGM = new int[] { 0, 31, 9, 32, 10, 1, 5, 13, 20, 14 };
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
    }
    public void Open()
    {
        gameManager.justSee = true;
        all.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (GameManager.npcEnd1[i] == 1)
            {
                NpcEnd_Only[i] = 1;
            }
            if (GameManager.npcEnd2[i] == 1)
            {
                NpcEnd_Only[i] = 1;
            }
            if (GameManager.npcEnd3[i] == 1)
            {
                NpcEnd_Only[i] = 1;
            }
        }
        SeeWhoChange(2);
        touchMove.ItemReset = true;//最上面那一行不會被上下拖動
        use = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (use)
        {
            // Example: ItemNum 2 places the buttons at y = 30.
            Tway = touchMove.ItemNum * 21.5f - 13f;
            bt_pos.anchoredPosition = new Vector2(bt_pos.anchoredPosition.x, Tway);
        }
    }

    public void SeeWhoChange(int chose)
    {
        seeWho = chose;
        switch (seeWho)
        {
            case 1:
                BossSp.SetActive(true);
                KnightSp.SetActive(false);
                NpcSp.SetActive(false);
                // The boss and knight lists rewrite only the first nine labels, so the tenth keeps
                // its text from an earlier NPC view.
                for (int i = 0; i < 9; i++)
                {
                    if (GameManager.bossEnd[i] == 1)
                    {
                        EndName[i].text = bossEnd_Name[i];
                    }
                    else
                    {
                        EndName[i].text = "？？？";
                    }
                }
                break;
            case 2:
                BossSp.SetActive(false);
                KnightSp.SetActive(true);
                NpcSp.SetActive(false);
                for (int i = 0; i < 9; i++)
                {
                    if (GameManager.knightEnd[i] == 1)
                    {
                        EndName[i].text = knightEnd_Name[i];
                    }
                    else
                    {
                        EndName[i].text = "？？？";
                    }
                }
                break;
            case 3:
                BossSp.SetActive(false);
                KnightSp.SetActive(false);
                NpcSp.SetActive(true);
                for (int i = 0; i < 10; i++)
                {
                    if (NpcEnd_Only[i] == 1)
                    {
                        EndName[i].text = npcEnd_Name[i];
                    }
                    else
                    {
                        EndName[i].text = "？？？";
                    }
                }
                break;
        }
    }

    public void LookEnd(int choose)
    {
        if (seeWho == 1)
        {
            // Button 9 has no boss or knight ending, since those lists hold indices 0 to 8.
            if (choose == 9)
            {
                return;
            }
            if (GameManager.bossEnd[choose] == 1)
            {
                // The flowchart reads ChoseEnd to pick which boss ending to play; unreached
                // endings do nothing.
                flowChart.SetIntegerVariable("ChoseEnd", choose);
                flowChart.ExecuteBlock("Boss End");
                menuAnim.Play("fadeOut");
                MainUI.SetActive(true);
                gameManager.BgmSwitch(15);
                gameManager.canUseHouse = false;
                bgSpRender.enabled = true;
                // Backgrounds 10 and 11 serve the boss and knight endings, after the ten NPC ones.
                bgSpRender.sprite = bgSprite[10];
            }
        }
        if (seeWho == 2)
        {
            if (choose == 9)
            {
                return;
            }
            if (GameManager.knightEnd[choose] == 1)
            {
                flowChart.SetIntegerVariable("ChoseEnd", choose);
                flowChart.ExecuteBlock("Knight End");
                menuAnim.Play("fadeOut");
                MainUI.SetActive(true);
                gameManager.BgmSwitch(15);
                gameManager.canUseHouse = false;
                bgSpRender.enabled = true;
                bgSpRender.sprite = bgSprite[11];
            }
        }
        // NPC endings need no ChoseEnd value because the block name carries the choice, e.g.
        // choose 1 runs "Coffee End" with BgmSwitch(31).
        if (seeWho == 3 && NpcEnd_Only[choose] == 1)
        {
            flowChart.ExecuteBlock(npcHouseName[choose] + " End");
            menuAnim.Play("fadeOut");
            MainUI.SetActive(true);
            gameManager.BgmSwitch(npcBGM[choose]);
            gameManager.canUseHouse = false;
            bgSpRender.enabled = true;
            bgSpRender.sprite = bgSprite[choose];
        }
    }
    public void Leave()
    {
        // Stops Update from repositioning the buttons while the panel is hidden.
        use = false;
        all.SetActive(false);
    }
}
