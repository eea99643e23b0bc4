/*
 * Shows a panel listing which boss and knight endings have been reached, opened and closed by one
 * toggle button, and hides the ball object whenever any function UI is open. TriggerButton
 * alternates between OpenBall and CloseBall. OpenBall claims the shared GameManager UI flags,
 * fills the nine boss and nine knight name labels from GameManager.bossEnd and knightEnd, and
 * freezes camera dragging. CloseBall releases those flags and restores camera drag. While the
 * panel is in use, Update scrolls the text column from TouchMove.ItemNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class FutureBall : MonoBehaviour
{
    [SerializeField]
    private RectTransform textPos;
    [SerializeField]
    private TouchMove touchMove;
    float Tway;
    bool use;
    private GameManager gameManager;
    private Animator anim;
    /// <summary>
    /// Press counter for TriggerButton: 1 means an open was requested, and the next press resets it
    /// to 0.
    /// </summary>
    private int a;
    [SerializeField]
    private GameObject ball;
    [SerializeField]
    private Text[] bossEnd_tx = new Text[9];
    [SerializeField]
    private Text[] knightEnd_tx = new Text[9];
    [SerializeField]
    private string[] bossEnd_Name = new string[9];
    [SerializeField]
    private string[] knightEnd_Name = new string[9];

    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
    }
    void OpenBall()
    {
        // Another panel already holds UseFuntionUI, so nothing opens here, though TriggerButton
        // still counts the press.
        if (!gameManager.UseFuntionUI)
        {
            gameManager.canUseHouse = false;
            gameManager.UseFuntionUI = true;
            use = true;
            touchMove.ItemReset = true;//最上面那一行不會被上下拖動
            touchMove.CloseCamMove();
            // Both end arrays are read as flags where 1 means reached; any other value shows
            // "???".
            for (int i = 0; i < 9; i++)
            {
                if (GameManager.bossEnd[i] == 1)
                {
                    bossEnd_tx[i].text = bossEnd_Name[i];
                }
                else
                {
                    bossEnd_tx[i].text = "???";
                }
                if (GameManager.knightEnd[i] == 1)
                {
                    knightEnd_tx[i].text = knightEnd_Name[i];
                }
                else
                {
                    knightEnd_tx[i].text = "???";
                }
            }
            anim.Play("BallOpen");
        }
    }
    void Update()
    {
        if (use)
        {
            // Each item step moves the column 33.6 units, e.g. ItemNum 3 gives y = 100.8.
            Tway = touchMove.ItemNum * 33.6f - 0f;
            textPos.anchoredPosition = new Vector2(textPos.anchoredPosition.x, Tway);
        }
        if (gameManager.UseFuntionUI)
        {
            ball.SetActive(false);
        }
        else
        {
            ball.SetActive(true);
        }
    }
    private void CloseBall()
    {
        gameManager.canUseHouse = true;
        gameManager.UseFuntionUI = false;
        touchMove.UseCameraMove();//可以開始拖拉畫面
        anim.Play("BallClose");
    }
    public void TriggerButton()
    {
        // Presses go 1 (open), then 2 (reset to 0 and close), so an open that OpenBall refused
        // still makes the next press close.
        a += 1;
        if (a == 1)
        {
            OpenBall();
        }
        if (a > 1)
        {
            a = 0;
            CloseBall();
        }
    }
}
