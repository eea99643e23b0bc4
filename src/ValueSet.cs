/*
 * Drives a trophy gallery whose state sits in OnValue: 0 means closed, 1 means the grid of sixteen
 * entries is shown, and 2 means one entry's detail view is shown. OpenAll moves from closed to the
 * grid, OpenValue moves from the grid to the detail view, CloseValue goes back to the grid, and
 * CloseAll closes only from the grid. Each frame, Update turns touchMove.ItemNum into the vertical
 * scroll offset of whichever panel is open. UnLockTrophy reveals one newly earned trophy per call
 * by syncing GameManager.unLockedTrophy with GameManager.trophy.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;
using MoonSharp.Interpreter;

public class ValueSet : MonoBehaviour
{
    //小圖片的按紐 圖片
    [SerializeField] private Image[] Bt_Image, littleValue_Image;
	[SerializeField] private Image BigValue_Image,unLockTrophy_Image;
	[SerializeField] private Text[] littleName;
    [SerializeField] private Text bigName, detail;
	[SerializeField] private string[] valueName, valueDetail;
    private int OnValue;
    [SerializeField] private GameObject value2,all,button,unlockTrophy_Button;
    [SerializeField] private Sprite bt_Unlock;
    [SerializeField] private Sprite[] icon;
    [SerializeField] private RectTransform valueOnePos, valueTwoPos;
	[SerializeField] private TouchMove touchMove;
    private float Tway;
	[SerializeField] private Animator unlockValue_anim;

	private void Update()
	{
		if (OnValue == 1)
		{
			// For example, ItemNum 0 gives y = -1167 and ItemNum 10 gives -877.
			Tway = touchMove.ItemNum * 29f - 1167;
			valueOnePos.anchoredPosition = new Vector2(valueOnePos.anchoredPosition.x, Tway);
		}
		if (OnValue == 2)
		{
			// The detail panel scrolls more slowly: ItemNum 10 gives 64 - 395 = -331.
			Tway = touchMove.ItemNum * 6.4f - 395;
			valueTwoPos.anchoredPosition = new Vector2(valueTwoPos.anchoredPosition.x, Tway);
		}
        
	}

    public void UnLockTrophy()
    {
        for (int i=0;i<16;i++)
        {
            // The loop copies only the first mismatch and then breaks, so each call reveals at
            // most one trophy.
            if(GameManager.unLockedTrophy[i]!=GameManager.trophy[i])
            {
                GameManager.unLockedTrophy[i] = GameManager.trophy[i];

				unLockTrophy_Image.sprite = icon[i];
				unlockValue_anim.Play("TrophtUnlock");


				break;
            }
            // This is reached only when none of entries 0 to 15 differed, because a mismatch at 15
            // breaks first; the button is then hidden.
            if(i==15)
            {
                unlockTrophy_Button.SetActive(false);
            }
        }
    }

    public void OpenAll()
    {
        OnValue = 1;
        all.SetActive(true);
		touchMove.ItemReset = true;

		button.SetActive(false);
		for (int i = 0; i < 16; i++)
		{
            // Locked entries are left untouched, keeping whatever placeholder look they already
            // have.
            if (GameManager.unLockedTrophy[i] == 1)
            {
                littleValue_Image[i].color = new Color(1, 1, 1, 1);
                littleValue_Image[i].sprite = icon[i];
                Bt_Image[i].sprite = bt_Unlock;
                littleName[i].text = valueName[i];
            }
        }
    }
    public void OpenValue(int number)
    {
        // The detail view opens only from the grid state and only for an unlocked entry.
        if (OnValue==1 && GameManager.unLockedTrophy[number] == 1)
        {
            OnValue=2;
            value2.SetActive(true);
            BigValue_Image.sprite = icon[number];
            bigName.text =valueName[number];
			detail.text = valueDetail[number];
            touchMove.ItemReset = true;
        }
    }
    public void CloseValue()
    {
        OnValue=1;
        value2.SetActive(false);
    }
    public void CloseAll()
    {
        // This is ignored while a detail view is open, so CloseValue must run first.
        if(OnValue==1)
        {
            OnValue = 0;
            all.SetActive(false);
            button.SetActive(true);
        }

    }
}
