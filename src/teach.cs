/*
 * A tutorial panel that, while open, claims the shared UI flags on GameManager and stops camera
 * dragging. Update then scrolls its text from touchMove.ItemNum, and Close hands the flags and
 * camera back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MoonSharp.Interpreter;

public class teach : MonoBehaviour
{
    private Animator anim;
    private GameManager gameManager;
    [SerializeField] private TouchMove touchMove;
    private  bool use;

    [SerializeField] private RectTransform textPos;
    private float Tway;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        anim = GetComponent<Animator>();
    }

    public void Open()
    {
        // This guard keeps the tutorial from opening on top of another function panel.
        if (!gameManager.UseFuntionUI)
        {
			gameManager.canUseHouse = false;
			gameManager.UseFuntionUI = true;
			anim.Play("TeachOpen");
            use = true;
			touchMove.ItemReset = true;
			touchMove.CloseCamMove();
		}
    }

	private void Update()
	{
        if (use)
        {
			// For example, ItemNum 0 gives y = -893 and ItemNum 10 gives -838.
			Tway = touchMove.ItemNum * 5.5f - 893;
			textPos.anchoredPosition = new Vector2(textPos.anchoredPosition.x, Tway);
		}
		
	}

	public void Close()
    {
        // Close does not check use, so it resets the shared flags even when the panel was not
        // opened.
        use = false;
		anim.Play("TeachClose");
		gameManager.canUseHouse = true;
        gameManager.UseFuntionUI = false;
		touchMove.UseCameraMove();
	}
}
