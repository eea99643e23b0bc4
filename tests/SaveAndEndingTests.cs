/*
 * Exercises the save slots, the endings gallery and the ball, through the scene that Play builds.
 * One save case writes a slot to the PlayerPrefs file and rebuilds the scene on that same file, so
 * that only the file can bring the values back. Others check that an empty slot is refused and
 * that found endings are named while the rest stay masked. Replaying an ending is checked through
 * its flowchart block, its music and its background. The ball cases check that it opens and closes
 * on alternate presses, and stays shut while another function UI is open.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveAndEndingTests
{
    [Fact]
    public void A_saved_slot_survives_a_restart_and_loads_into_the_game()
    {
        Play.StartGame();
        GameManager.playTime[0] = 12;
        GameManager.playPart[0] = 5;
        GameManager.weekDay[0] = 3;
        GameManager.BossPower[2] = 30;
        GameManager.npcFavor[4] = 7;
        GameManager.unlockWork[3] = 1;
        // Tapping 8-12 and answering no leaves targetHouse at 8-12 without entering, so the saved
        // slot records that location.
        Player.Tap("8-12");
        Play.Game.GoHouse("no");
        Saveui save = Play.Get<Saveui>("Save");
        save.Open("Save");
        save.Order(2);
        // With slot 2 chosen by Order, OpenCheck shows the confirm box; in the empty-slot case it
        // is called before any Order and stays hidden.
        save.OpenCheck();
        Assert.True(Play.Shown("Save.yesNoCheck"));
        save.SaveOrLoad("Save");
        // The slot's summary line is built from playPart 5 and playTime 12 as set above.
        Assert.Equal("一周目/經過5回合/早/12分鐘", Play.Text("Save.Value_Word[2]"));
        Assert.Equal("所在地：8-12", Play.Text("Save.target_word[2]"));
        // The key joins the field name to two numbers; here the slot and the index are both 2, and
        // the value saved is 30.
        Assert.Contains("BossPower22=30", File.ReadAllLines(PlayerPrefs.filePath));

        // NewScene resets every static to its new-game value but reuses the same file, so any
        // value that comes back below has to have come from the file.
        Play.NewScene(PlayerPrefs.filePath);
        save = Play.Get<Saveui>("Save");
        save.Order(2);
        save.SaveOrLoad("Load");
        Assert.Equal(12, GameManager.playTime[0]);
        Assert.Equal(30, GameManager.BossPower[2]);
        Assert.Equal(7, GameManager.npcFavor[4]);
        Assert.Equal(1, GameManager.unlockWork[3]);
        Assert.Equal("8-12", GameManager.targetHouseSave[0]);
        // weekDay[0] was 3 when saved, and after loading, GameManager.day is 3.
        Assert.Equal(3, GameManager.day);
        Assert.Equal("SaveClose", Play.Animation("Save"));
        Assert.True(Play.Shown("MainUI"));
        // The loaded location is expected in index 0 of targetHouseSave and in target_word[0], not
        // in index 2.
        Assert.Equal("所在地：8-12", Play.Text("Save.target_word[0]"));
    }

    [Fact]
    public void Loading_an_empty_slot_is_refused()
    {
        Play.NewScene();
        GameManager.BossPower[0] = 9;
        Saveui save = Play.Get<Saveui>("Save");
        save.OpenCheck();
        Assert.False(Play.Shown("Save.yesNoCheck"));
        save.Order(1);
        // Slot 1 was never saved, so this load changes nothing: BossPower[0] keeps the 9 set
        // above, MainUI stays hidden, and the Save animator never plays a state.
        save.SaveOrLoad("Load");
        Assert.Equal(9, GameManager.BossPower[0]);
        Assert.False(Play.Shown("MainUI"));
        Assert.Null(Play.Animation("Save"));
    }

    [Fact]
    public void The_gallery_lists_found_endings_and_replays_a_boss_one()
    {
        Play.NewScene();
        GameManager.bossEnd[2] = 1;
        SeeEndSet ending = Play.Get<SeeEndSet>("Ending");
        ending.Open();
        Assert.True(Play.Shown("Ending.KnightSp"));
        // The gallery opens on the knight list, so index 2 stays masked until SeeWhoChange(1)
        // switches to the boss list, where bossEnd[2] is found.
        Assert.Equal("？？？", Play.Text("Ending.EndName[2]"));
        ending.SeeWhoChange(1);
        Assert.Equal("Ending.bossEnd_Name[2]", Play.Text("Ending.EndName[2]"));
        Assert.Equal("？？？", Play.Text("Ending.EndName[1]"));

        // LookEnd on an ending not found runs no block; on a found one it sets ChoseEnd, runs the
        // boss block, and sets the music, the menu fade and the background.
        ending.LookEnd(1);
        Assert.Empty(Play.Flowchart.executedBlocks);
        ending.LookEnd(2);
        Assert.Equal(2, Play.Flowchart.GetIntegerVariable("ChoseEnd"));
        Assert.StartsWith("Boss End [", Play.LastBlock);
        Assert.Equal("Game.bgm[15]", Play.Music);
        Assert.Equal("fadeOut", Play.Animation("Menu"));
        Assert.Equal("Ending.bgSprite[10]", Play.Get<SpriteRenderer>("Ending.bgSpRender").sprite.name);
        Assert.True(Play.Shown("MainUI"));
        ending.Leave();
        Assert.False(Play.Shown("Ending.all"));
    }

    [Fact]
    public void A_shop_ending_found_in_any_slot_is_listed_and_replays_with_its_music()
    {
        Play.NewScene();
        GameManager.npcEnd3[9] = 1;
        SeeEndSet ending = Play.Get<SeeEndSet>("Ending");
        ending.Open();
        // SeeWhoChange(3) switches to the shop list; npcEnd3[9] is listed at index 9 and replays
        // with bgm[14] and background 9.
        ending.SeeWhoChange(3);
        Assert.Equal("Ending.npcEnd_Name[9]", Play.Text("Ending.EndName[9]"));
        Assert.Equal("？？？", Play.Text("Ending.EndName[1]"));
        ending.LookEnd(9);
        Assert.StartsWith("Player Company End [", Play.LastBlock);
        Assert.Equal("Game.bgm[14]", Play.Music);
        Assert.Equal("Ending.bgSprite[9]", Play.Get<SpriteRenderer>("Ending.bgSpRender").sprite.name);
    }

    [Fact]
    public void The_ball_opens_with_found_endings_on_one_press_and_closes_on_the_next()
    {
        Play.StartGame(2);
        GameManager.knightEnd[4] = 1;
        FutureBall ball = Play.Get<FutureBall>("Ball");
        // A frame runs after each press before the ball's animation is checked.
        ball.TriggerButton();
        Player.Frame();
        Assert.Equal("BallOpen", Play.Animation("Ball"));
        Assert.Equal("Ball.knightEnd_Name[4]", Play.Text("Ball.knightEnd_tx[4]"));
        // The ball masks endings not found with ASCII ??? and the gallery with full-width ？？？.
        Assert.Equal("???", Play.Text("Ball.bossEnd_tx[0]"));
        Assert.False(Play.Shown("Ball.ball"));

        ball.TriggerButton();
        Player.Frame();
        Assert.Equal("BallClose", Play.Animation("Ball"));
        // Closing the ball gives back the map and shows the ball's own image again.
        Assert.True(Play.Game.canUseHouse);
        Assert.True(Play.Shown("Ball.ball"));
    }

    [Fact]
    public void The_ball_stays_shut_while_another_function_UI_is_open()
    {
        Play.StartGame(2);
        // CalendarOpen leaves a function UI open, so the ball press is ignored: its animator never
        // plays, and the text is never written.
        Play.Get<UIManager>("Calendar").CalendarOpen();
        Play.Get<FutureBall>("Ball").TriggerButton();
        Assert.Null(Play.Animation("Ball"));
        Assert.Null(Play.Text("Ball.bossEnd_tx[0]"));
    }
}
