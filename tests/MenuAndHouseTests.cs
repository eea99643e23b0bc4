/*
 * Covers the start menu and tapping houses on the map, using the scene that Play builds. The
 * menu's two starts, with and without the tutorial, are told apart by the music, the teach value
 * and which UI flags are left set. House taps are checked through the marker, the prompt block and
 * the house sprites, and only in a work moment, on an open day and while houses may be used. Later
 * frames are expected to grey closed houses, and once a workplace unlocks, to play HouseOpen with
 * a camera zoom that undoes itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndHouseTests
{
    /// <summary>
    /// The first nine names are workplaces, in the same order as the indices of
    /// GameManager.unlockWork (Coffee is index 1, BlackCow index 4); the three job training sites
    /// come last and are left out of the idle-animation check.
    /// </summary>
    private static readonly string[] houses =
    {
        "8-12", "Coffee", "Acer", "Rock Bot", "BlackCow", "Book", "Publishing", "Unicorn", "RedOcean",
        "Job Training_1", "Job Training_2", "Job Training_3",
    };

    [Fact]
    public void Skipping_the_tutorial_starts_the_game_on_the_map()
    {
        Play.NewScene();
        MenuSet menu = Play.Get<MenuSet>("Menu");
        // StartButton only asks the question; nothing starts until GameStart answers it.
        menu.StartButton();
        Assert.True(Play.Shown("Menu.checkUI"));
        Assert.Equal("請問要跳過教學嗎？", Play.Text("Menu.checkText"));

        menu.GameStart(false);
        Assert.Equal("Game.bgm[7]", Play.Music);
        Assert.Equal(1, Play.Game.teach);
        Assert.False(Play.Game.UseFuntionUI);
        Assert.True(Play.Game.canUseHouse);
        Assert.False(Play.Shown("Menu.checkUI"));
        Assert.Equal("fadeOut", Play.Animation("Menu"));
        Assert.True(Play.Shown("MainUI"));
        Assert.False(Play.Shown("Ball"));
        // In a new game no workplace is unlocked, so each of the nine is expected to be playing
        // quuu.
        Assert.All(houses.Take(9), h => Assert.Equal("quuu", Play.Animation(h)));
    }

    [Fact]
    public void The_tutorial_start_runs_StartTeach_and_keeps_the_function_UI()
    {
        Play.NewScene();
        // moment[0] is set before starting, so StartTeach is expected to run in that moment.
        GameManager.moment[0] = 3;
        Play.Get<MenuSet>("Menu").GameStart(true);
        Assert.StartsWith("StartTeach [", Play.LastBlock);
        Assert.Equal(0, Play.Game.teach);
        Assert.True(Play.Game.UseFuntionUI);
        Assert.False(Play.Game.canUseHouse);
        Assert.True(Play.Shown("MainUI"));
    }

    [Fact]
    public void Round_two_asks_for_it_shows_the_ball_and_the_menu_takes_the_game_back()
    {
        Play.NewScene();
        // GameTime[0] = 2 marks round two, which changes the menu's question, the music and
        // whether the ball is shown.
        GameManager.GameTime[0] = 2;
        GameManager.moment[0] = 3;
        GameManager.unlockWork[1] = 1;
        MenuSet menu = Play.Get<MenuSet>("Menu");
        menu.StartButton();
        Assert.Equal("請問要進入2週目嗎？", Play.Text("Menu.checkText"));
        menu.GameStart(false);
        Assert.Equal("Game.bgm[6]", Play.Music);
        Assert.True(Play.Shown("Ball"));
        // unlockWork[1] is 1, so Coffee, second in the houses list, plays openIdle instead of
        // quuu.
        Assert.Equal("openIdle", Play.Animation("Coffee"));

        // OpenMenu from inside the game hides MainUI, switches the music and sets justSee.
        menu.OpenMenu();
        Assert.False(Play.Shown("MainUI"));
        Assert.Equal("Game.bgm[23]", Play.Music);
        Assert.True(Play.Game.justSee);
    }

    [Fact]
    public void A_tap_on_an_open_house_marks_it_and_asks_to_enter()
    {
        Play.StartGame();
        Player.Tap("8-12");
        Assert.Equal("8-12", Play.Text("House.targetHouseUI"));
        Assert.Equal("8-12", GameManager.targetHouse);
        Assert.Equal(new Vector3(-6f, 0.7f, 0f), GameObject.Find("Game.choseMark").transform.position);
        Assert.StartsWith("WorkHouse [", Play.LastBlock);
        Assert.Equal("是否要進入8-12?", Play.Text("House.workHouseName"));
        // canUseHouse goes false on a tap, so the map ignores further taps until the prompt is
        // answered.
        Assert.False(Play.Game.canUseHouse);
    }

    [Fact]
    public void A_tap_outside_a_work_moment_on_a_closed_day_or_while_houses_are_held_does_nothing()
    {
        Play.StartGame();
        // This first tap falls outside a work moment; the second comes on day 4, and the third
        // while canUseHouse is false. A null targetHouse and an empty block list show that none of
        // the three got through.
        Player.Tap("Rock Bot");
        GameManager.moment[0] = 2;
        GameManager.day = 4;
        Player.Tap("Rock Bot");
        GameManager.day = 3;
        Play.Game.canUseHouse = false;
        Player.Tap("Rock Bot");
        Assert.Null(GameManager.targetHouse);
        Assert.Empty(Play.Flowchart.executedBlocks);
    }

    [Fact]
    public void Yes_enters_the_chosen_house_and_any_other_answer_backs_out()
    {
        Play.StartGame();
        Player.Tap("8-12");
        // Any answer but yes gives back both the map and the function UIs.
        Play.Game.GoHouse("no");
        Assert.True(Play.Game.canUseHouse);
        Assert.False(Play.Game.UseFuntionUI);

        // With skipYesNo set, a tap runs the house's own block straight away, with no yes/no
        // prompt in between.
        Play.Game.skipYesNo = true;
        Player.Tap("Job Training_1");
        Assert.StartsWith("Job Training_1 [", Play.LastBlock);
        // A frame is needed before the sprites change: 8-12, chosen earlier, goes back to general
        // and the new choice shows chose.
        Player.Frame();
        Assert.Equal("House.general", Play.Get<SpriteRenderer>("8-12").sprite.name);
        Assert.Equal("House.chose", Play.Get<SpriteRenderer>("Job Training_1").sprite.name);
    }

    [Fact]
    public void Frames_grey_a_closed_house_and_play_HouseOpen_with_its_view_once_unlocked()
    {
        Play.StartGame();
        // Rock Bot starts greyed at 130 on each colour channel, while 8-12 is open and white.
        Assert.Equal<Color>(new Color32(130, 130, 130, 255), Play.Get<SpriteRenderer>("Rock Bot").color);
        Assert.Equal<Color>(new Color32(255, 255, 255, 255), Play.Get<SpriteRenderer>("8-12").color);
        // Moment 2 on day 3 is expected to count as open hours for Rock Bot, so the next frame
        // turns it white.
        GameManager.moment[0] = 2;
        GameManager.day = 3;
        Player.Frame();
        Assert.Equal<Color>(new Color32(255, 255, 255, 255), Play.Get<SpriteRenderer>("Rock Bot").color);

        // unlockWork[4] is BlackCow; the next frame plays its HouseOpen and zooms the camera to
        // size 2 at (-2, 0, -10).
        GameManager.unlockWork[4] = 1;
        Player.Frame();
        Assert.Equal("HouseOpen", Play.Animation("BlackCow"));
        Assert.Equal(2f, Camera.main.orthographicSize);
        Assert.Equal(new Vector3(-2f, 0f, -10f), Camera.main.transform.position);
        // After 2.1 seconds of frames, the camera is back to size 5, the camera's starting size,
        // at (-0.6, 1, -10).
        Player.Wait(2.1f);
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(new Vector3(-0.6f, 1f, -10f), Camera.main.transform.position);
    }
}
