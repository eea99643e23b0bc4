/*
 * Browser for ten NPC workplaces. Open takes the shared UseFuntionUI flag, plays the open
 * animation and sets goHouse to -1, so FristOpen, which steps forward once, lands on entry 0;
 * Close gives the flag back. ChooseHouse moves the index with wraparound and fills the name, hours
 * and rest-day labels from a fixed table. It also loads that entry's favor value, sprites and
 * trust label from GameManager's static npcFavor and npcFavorLevel arrays. CloseP hides the
 * background and makes the NPC sprite fully transparent, and FristOpen shows both again.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcFuntionUI : MonoBehaviour {

    [SerializeField]
    private Text company;
    [SerializeField]
    private Text workTime;
    [SerializeField]
    private Text holiday;
    [SerializeField]
    private Text FavorLevel;
    [SerializeField]
    private Slider Faver_Slider;
    private GameManager gameManager;
    private Animator anim;

    /// <summary>
    /// Index into every ten-entry array; it holds a value from 0 to 9 once ChooseHouse has run.
    /// </summary>
    private int goHouse;

    [SerializeField]
    private SpriteRenderer NpcSpriteRender;
    [SerializeField]
    private Sprite[] workHouse = new Sprite[10];
    [SerializeField]
    private Image House;
    [SerializeField]
    private Sprite[] backGroundSprite = new Sprite[10];
    [SerializeField]
    private SpriteRenderer backGround;
    [SerializeField]
    private Sprite[] npcSprite = new Sprite[10];

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
    }


    public void Open()
    {
        if (!gameManager.UseFuntionUI)
        {
            gameManager.canUseHouse = false;
            gameManager.UseFuntionUI = true;
            anim.Play("NpcOpen");
            goHouse = -1;
        }
    }

    public void Close()
    {
        gameManager.canUseHouse = true;
        gameManager.UseFuntionUI = false;
        anim.Play("NpcClose");
    }

    public void FristOpen()
    {
        ChooseHouse(true);
        backGround.enabled = true;
        NpcSpriteRender.color = new Color(1f, 1f, 1f, 1f);
    }
    public void CloseP()
    {
        backGround.enabled = false;
        NpcSpriteRender.color = new Color(1f, 1f, 1f, 0f);
    }
    public void ChooseHouse(bool next)
    {
        if (next)
        {
            goHouse++;
            // Example: stepping forward from 9 gives 10, which wraps to 0; stepping back from 0
            // gives -1, which wraps to 9.
            if (goHouse > 9)
            {
              goHouse = 0;
            }
        }
        if(!next)
        {
            goHouse--;
            if (goHouse < 0)
            {
              goHouse = 9;
            }
        }

        // Every case from 0 to 9 is covered, so each reachable index rewrites all three labels.
        switch (goHouse)
        {
            case 0:
                company.text = "8-12";
                workTime.text = "營業時間：全日無休";
                holiday.text = "週休日：無";
                break;
            case 1:
                company.text = "潮巴客";
                workTime.text = "營業時間：早、中";
                holiday.text = "週休日：一、二、五";
                break;
            case 2:
                company.text = "滑碩";
                workTime.text = "營業時間：早、晚";
                holiday.text = "週休日：一、五";
                break;
            case 3:
                company.text = "石板鍋";
                workTime.text = "營業時間：中、晚";
                holiday.text = "週休日：一、四";
                break;
            case 4:
                company.text = "紅牛運輸";
                workTime.text = "營業時間：早、晚";
                holiday.text = "週休日：二";
                break;
            case 5:
                company.text = "踏腳石";
                workTime.text = "營業時間：早、中";
                holiday.text = "週休日：二、三、五";
                break;
            case 6:
                company.text = "角端文創";
                workTime.text = "營業時間：中、晚";
                holiday.text = "週休日：三、四";
                break;
            case 7:
                company.text = "維多利亞";
                workTime.text = "營業時間：全日無休";
                holiday.text = "週休日：三、四、六";
                break;
            case 8:
                company.text = "水工鳥水每";
                workTime.text = "營業時間：早、中";
                holiday.text = "週休日：六、日";
                break;
            case 9:
                company.text = "勇者公司";
                workTime.text = "營業時間：無";
                holiday.text = "週休日：無";
                break;
        }
        // npcFavor and npcFavorLevel must have at least ten entries, and so must the three sprite
        // arrays.
        Faver_Slider.value = GameManager.npcFavor[goHouse];
        NpcSpriteRender.sprite = npcSprite[goHouse];
        House.sprite = workHouse[goHouse];
        backGround.sprite = backGroundSprite[goHouse];
        // Levels below 2 share one label, and levels 2, 3 and 4 each get their own; a level above
        // 4 matches none, so the label keeps the previous entry's text.
        if(GameManager.npcFavorLevel[goHouse] <2)
        {
            FavorLevel.text = "信賴值：陌生";
        }
        if (GameManager.npcFavorLevel[goHouse] == 2)
        {
            FavorLevel.text = "信賴值：普通";
        }
        if (GameManager.npcFavorLevel[goHouse] == 3)
        {
            FavorLevel.text = "信賴值：熟識";
        }
        if (GameManager.npcFavorLevel[goHouse] == 4)
        {
            FavorLevel.text = "信賴值：親密";
        }
    }
}
