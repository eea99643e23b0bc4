/*
 * Opens a calendar panel for December, January and February and hands a label for the current day
 * to a Fungus flowchart. CalendarOpen blocks other UI through GameManager flags, shows the current
 * month's page and works out the label from GameManager's work-day arrays and a few fixed dates.
 * Calendar then moves between pages for the "next" and "back" orders, using monthBack as the page
 * on screen. Its "close" order hides every page and lets the house be used again. CalendarStory
 * writes the label into the flowchart before running its Calendar block.
 */
using UnityEngine;
using Fungus;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [SerializeField] private Animator CalendarAnim;
    [SerializeField] private Sprite[] calendarSprite;
    [SerializeField] private Image calendarImage;
    /// <summary>
    /// The month page now on screen: 12, 1 or 2 while open, 0 after closing. It starts from
    /// GameManager.month.
    /// </summary>
    private int monthBack;
    [SerializeField] private Flowchart flowChart;
    [SerializeField] private GameManager gameManager;
    [SerializeField] private GameObject Calendar12, Calendar1, Calendar2;
    /// <summary>
    /// Label sent to the flowchart: "work", a month/day string such as "12/24", or "none".
    /// </summary>
    private string openDate;
    [SerializeField] private SpriteRenderer black;

    public void CalendarOpen()
    {
        // Only one function UI may be open; when UseFuntionUI is already set, the call does
        // nothing.
        if (!gameManager.UseFuntionUI)
        {
            gameManager.canUseHouse = false;
            gameManager.UseFuntionUI = true;

            black.enabled = true;
            monthBack = GameManager.month;
            CalendarAnim.SetTrigger("open");
            flowChart.SetStringVariable("calendarButton","none");
            // Stays "none" when the day is neither a work day nor one of the listed dates.
            openDate = "none";

            if (GameManager.month.Equals(12))
            {
                calendarImage.sprite = calendarSprite[0];
                Calendar12.SetActive(true);
                // Work days come first. If workDay_Dec is true for the 24th, the label is "work",
                // not "12/24". The array is indexed directly by the day number.
                if (gameManager.workDay_Dec[GameManager.date])
                {
                    openDate = "work";
                }
                else if (GameManager.date.Equals(24))
                {
                    openDate = "12/24";
                }
                else if (GameManager.date.Equals(25))
                {
                    openDate = "12/25";
                }
            }

            if (GameManager.month.Equals(1))
            {
                calendarImage.sprite = calendarSprite[1];
                Calendar1.SetActive(true);
                if (gameManager.workDay_Jan[GameManager.date])
                {
                    openDate = "work";
                }
                else if (GameManager.date.Equals(1))
                {
                    openDate = "1/1";
                }
                else if (GameManager.date.Equals(27))
                {
                    openDate = "1/27";
                }
                else if (GameManager.date.Equals(28))
                {
                    openDate = "1/28";
                }
                else if (GameManager.date.Equals(29))
                {
                    openDate = "1/29";
                }
                else if (GameManager.date.Equals(30))
                {
                    openDate = "1/30";
                }
                else if (GameManager.date.Equals(31))
                {
                    openDate = "1/31";
                }
            }

            if (GameManager.month.Equals(2))
            {
                calendarImage.sprite = calendarSprite[2];
                Calendar2.SetActive(true);
                if (gameManager.workDay_Feb[GameManager.date])
                {
                    openDate = "work";
                }
                else if (GameManager.date.Equals(14))
                {
                    openDate = "2/14";
                }
            }

            // For a month other than 12, 1 or 2, no page is shown and the flowchart still receives
            // "none".
            CalendarStory(openDate);
        }
    }

    public void Calendar(string order)
    {
        // Paging stays within the three months. "next" goes 12→1→2 and stops at 2, and "back" goes
        // 2→1→12 and stops at 12.
        if (order.Equals("next"))
        {
            // The January test runs before the December one. In the reverse order, a single "next"
            // from 12 would set 1 and then 2 in the same call.
            if(monthBack.Equals(1))
            {
                monthBack = 2;
                calendarImage.sprite = calendarSprite[2];
                Calendar2.SetActive(true);
                Calendar1.SetActive(false);
            }

            if (monthBack.Equals(12))
            {
                monthBack = 1;
                calendarImage.sprite = calendarSprite[1];
                Calendar1.SetActive(true);
                Calendar12.SetActive(false);
            }
        }

        if (order.Equals("back"))
        {
            // The same order holds here: going from 2 to 1 happens after the January test, so one
            // "back" moves only one page.
            if (monthBack.Equals(1))
            {
                monthBack = 12;
                calendarImage.sprite = calendarSprite[0];
                Calendar12.SetActive(true);
                Calendar1.SetActive(false);
            }

            if (monthBack.Equals(2))
            {
                monthBack = 1;
                calendarImage.sprite = calendarSprite[1];
                Calendar1.SetActive(true);
                Calendar2.SetActive(false);
            }
        }

        if (order.Equals("close"))
        {
            // Resetting to 0 makes later next/back orders do nothing until the calendar is opened
            // again.
            monthBack = 0;
            CalendarAnim.Play("close");
            gameManager.canUseHouse = true;
            Calendar2.SetActive(false);
            Calendar1.SetActive(false);
            Calendar12.SetActive(false);
            black.enabled = false;
        }
    }

    public void CalendarStory(string date)
    {
        // The variable is set before the block runs so that the Calendar block can branch on the
        // label.
        flowChart.SetStringVariable("calendarButton", date);
        flowChart.ExecuteBlock("Calendar");
    }
}
