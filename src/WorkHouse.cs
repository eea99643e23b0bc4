/*
 * A clickable building on the map. Awake caches the GameManager found on the "Game" object, the
 * main camera and the animator. Open, and later Update, choose the door animation from
 * GameManager.unlockWork[homeNumber]. OnMouseDown checks that the house is usable at the current
 * moment and day, records this house as the target, and then either runs the Fungus "WorkHouse"
 * confirmation block or enters directly through GoHouse("yes"). Update also restores the normal
 * sprite once another house becomes the target, and greys the building out when it is closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fungus;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MoonSharp.Interpreter;

public class WorkHouse : MonoBehaviour
{
    public Text workHouseName, targetHouseUI;
    [SerializeField] private string houseName;
    [SerializeField] private Flowchart flowChart;
    private SpriteRenderer spriteRenderer;
    [SerializeField] private Sprite chose, general;
    private GameManager gameManager;//取得時間
    private Transform trans;//獲得transform
    private Camera mainCam;
    private GameObject din;

    private Animator anim;
    public int homeNumber;
    private bool houseOpen;
    private bool changeColor;

    /// <summary>
    /// Indexed by GameManager.moment[0]; true means open at that moment, so moment values must stay
    /// in the range 0 to 3.
    /// </summary>
    [SerializeField] private bool[] workMoment = new bool[4];
    /// <summary>
    /// Indexed by GameManager.day; unlike workMoment, true here means closed on that day.
    /// </summary>
    [SerializeField] private bool[] weekDay = new bool[8];

    private void Awake()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        trans = transform;
        mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();

        anim = GetComponent<Animator>();
    }

    public void Open()
    {                              
       // A negative homeNumber has no unlockWork entry, so the animator is left as it is; Update
       // also skips the unlock check for these houses.
       if(homeNumber<0)
        {
            return;
        }
        anim.enabled = true;
        houseOpen = true;
        if (GameManager.unlockWork[homeNumber] == 1)
        {
            anim.Play("openIdle");
            houseOpen = true;
        }
        else
        {
            houseOpen = false;
            anim.Play("quuu");
        }
    }


    private void OnMouseDown()
    {
        if (gameManager.canUseHouse == false)
        {
            return;
        }
        if (!workMoment[GameManager.moment[0]])
        {
            return;
        }
        if (weekDay[GameManager.day])
        {
            return;
        }

        targetHouseUI.text = houseName;
        // Other houses compare this name in their Update to drop their highlight, so house objects
        // need distinct names.
        GameManager.targetHouse = transform.name;

        spriteRenderer.sprite = chose;
        // Clearing canUseHouse blocks clicks on every house until something else sets it again.
        gameManager.canUseHouse = false;
        gameManager.UseFuntionUI = true;
        // The marker is placed 0.7 units above the house's pivot.
        gameManager.ChoseHouse(new Vector2(trans.position.x, trans.position.y + 0.7f));
        GameManager.targetHouseSave[0] = houseName;

        // After one click, WaitForDelete disables the animator, so later clicks skip this until
        // Open enables it again.
        if (houseOpen && anim.enabled)
        {
            anim.Play("openIdle");
            StartCoroutine(WaitForDelete());
        }


        if (gameManager.skipYesNo == false)
        {
            flowChart.ExecuteBlock("WorkHouse");
            workHouseName.text = "是否要進入" + houseName + "?";
        }
        else if (gameManager.skipYesNo == true)
        {
            gameManager.GoHouse("yes");
        }

    }

    IEnumerator WaitForDelete()
    {
        yield return new WaitForSeconds(1);
        // A disabled Animator stops updating, so the sprite stays on its current frame.
        anim.enabled = false;
    }
    private void Update()
    {
        if (spriteRenderer.sprite == chose)
        {
            if (GameManager.targetHouse != transform.name)
            {
                spriteRenderer.sprite = general;
            }
        }


        // This catches an unlock that happens while the scene runs; setting houseOpen makes
        // HouseOpen play only once.
        if (houseOpen == false)
        {
            if (homeNumber > -1)
            {
                if (GameManager.unlockWork[homeNumber] == 1)
                {
                    houseOpen = true;
                    anim.Play("HouseOpen");                 
                }
            }
        }

        //他的顏色
        if (!workMoment[GameManager.moment[0]] || weekDay[GameManager.day])
        {
            // Only the exact white and grey values are swapped, so any other tint set elsewhere is
            // left alone.
            if(spriteRenderer.color == new Color32(255, 255, 255, 255))
            {
                spriteRenderer.color = new Color32(130, 130, 130, 255);
            }
        }
        else if(spriteRenderer.color == new Color32(130, 130, 130, 255))
        {
            spriteRenderer.color = new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Zooms to size 2 centred on the house, then UnLockView restores size 5 at (-0.6, 1) after
    /// 2.03 seconds.
    /// </summary>
    private void LockView()
    {
        mainCam.orthographicSize = 2f;
        mainCam.transform.position = new Vector3(trans.position.x, trans.position.y, -10);
        StartCoroutine(UnLockView());
    }

    IEnumerator UnLockView()
    {
        yield return new WaitForSeconds(2.03f);
        mainCam.orthographicSize = 5f;
        mainCam.transform.position = new Vector3(-0.6f, 1, -10);
    }


}
