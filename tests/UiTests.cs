/*
 * Drives the game's menus through a test harness and checks the results. Each test starts from a
 * fresh game or scene, sets the static `GameManager` arrays directly, calls the UI handlers the
 * buttons would call, and then reads back what is shown, which texts, sprites and animations are
 * present, and where the camera and mixers end up. It covers trophies, the tutorial panel,
 * settings, camera and list dragging, a Fungus tween command and the play-time clock.
 */
using System.Linq;
using Fungus;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void Trophies_show_the_unlocked_and_open_the_detail_only_from_the_list()
    {
        Play.StartGame();
        // Only trophy 3 is unlocked, so slot 3 is filled and slot 2 stays empty.
        GameManager.unLockedTrophy[3] = 1;
        ValueSet trophy = Play.Get<ValueSet>("Trophy");
        // The list is not open yet, so opening a detail here must show nothing.
        trophy.OpenValue(3);
        Assert.False(Play.Shown("Trophy.value2"));
        trophy.OpenAll();
        Assert.True(Play.Shown("Trophy.all"));
        Assert.Equal("Trophy.valueName[3]", Play.Text("Trophy.littleName[3]"));
        Assert.Equal("Trophy.icon[3]", Play.Get<Image>("Trophy.littleValue_Image[3]").sprite.name);
        Assert.Equal("Trophy.bt_Unlock", Play.Get<Image>("Trophy.Bt_Image[3]").sprite.name);
        // A locked slot gets no name text, and opening it shows no detail.
        Assert.Null(Play.Text("Trophy.littleName[2]"));
        trophy.OpenValue(2);
        Assert.False(Play.Shown("Trophy.value2"));
        trophy.OpenValue(3);
        Assert.True(Play.Shown("Trophy.value2"));
        Assert.Equal("Trophy.valueDetail[3]", Play.Text("Trophy.detail"));

        // While the detail is open, closing the list leaves it shown; the detail has to be closed
        // first.
        trophy.CloseAll();
        Assert.True(Play.Shown("Trophy.all"));
        trophy.CloseValue();
        trophy.CloseAll();
        Assert.False(Play.Shown("Trophy.all"));
        Assert.True(Play.Shown("Trophy.button"));
    }

    [Fact]
    public void Each_unlock_shows_the_first_earned_trophy_and_none_left_hides_the_button()
    {
        Play.StartGame();
        // Trophies 1 and 2 are earned but not yet unlocked.
        GameManager.trophy[1] = GameManager.trophy[2] = 1;
        Play.Get<JobTrainFun>("JobTrain").Open();
        Assert.True(Play.Shown("JobTrain.unlockTrophy_Button"));
        ValueSet trophy = Play.Get<ValueSet>("Trophy");
        trophy.UnLockTrophy();
        // The first call unlocks the lowest earned trophy, index 1, and leaves index 2 earned for
        // the next call.
        Assert.Equal(new[] { 0, 1, 0 }, GameManager.unLockedTrophy[0..3]);
        Assert.Equal("Trophy.icon[1]", Play.Get<Image>("Trophy.unLockTrophy_Image").sprite.name);
        Assert.Equal("TrophtUnlock", Play.Animation("Trophy.unlockValue_anim"));
        trophy.UnLockTrophy();
        // After the second unlock the button still shows; it hides only on the call that finds
        // nothing left to unlock.
        Assert.True(Play.Shown("JobTrain.unlockTrophy_Button"));
        trophy.UnLockTrophy();
        Assert.False(Play.Shown("JobTrain.unlockTrophy_Button"));
    }

    [Fact]
    public void The_tutorial_panel_opens_only_alone_scrolls_with_the_drag_and_closes()
    {
        Play.NewScene();
        teach panel = Play.Get<teach>("Teach");
        panel.Open();
        // Opening while another function UI is in use plays no animation; after that UI is closed
        // the open animation plays.
        Assert.Null(Play.Animation("Teach"));
        Play.Game.CloseFuntionUI();
        panel.Open();
        Assert.Equal("TeachOpen", Play.Animation("Teach"));
        Player.Drag(new Vector2(900, 300), new Vector2(1300, 620));
        Player.Frame();
        // The drag moves 320 pixels up, and the text is expected three steps of 5.5 above -893.
        Assert.Equal(new Vector2(0f, 3 * 5.5f - 893), Play.Get<RectTransform>("Teach.textPos").anchoredPosition);
        Assert.Equal(-0.6f, Camera.main.transform.position.x);
        panel.Close();
        Assert.True(Play.Game.canUseHouse);
        Assert.False(Play.Game.UseFuntionUI);
        Player.Drag(new Vector2(1000, 500), new Vector2(900, 500));
        // Once the panel is closed, dragging pans the camera again.
        Assert.NotEqual(-0.6f, Camera.main.transform.position.x);
    }

    [Fact]
    public void Settings_flip_the_confirm_switch_set_volumes_and_speed_and_open_links()
    {
        Play.StartGame();
        Set set = Play.Get<Set>("Set");
        AudioMixer sound = GameScene.mixers.Single(m => m.name == "Set.Sound");
        Assert.True(sound.GetFloat("Sound Volume", out float volume));
        // The mixer starts at -24 dB; a slider value of 0.25 gives -60 dB and a value of 1 gives 0
        // dB.
        Assert.Equal(-24f, volume, 3);
        Play.Get<Slider>("Set.sound_Slider").value = 0.25f;
        set.SoundChange();
        sound.GetFloat("Sound Volume", out volume);
        Assert.Equal(-60f, volume, 3);
        Play.Get<Slider>("Set.bgm_Slider").value = 1f;
        set.BgmChange();
        GameScene.mixers.Single(m => m.name == "Set.BGM").GetFloat("BGM Volume", out volume);
        Assert.Equal(0f, volume, 3);
        Play.Get<Slider>("Set.wordSpeed_Slider").value = 30f;
        set.WordSpeedChange();
        Assert.Equal(30f, Play.Get<Writer>("SayDialog").writingSpeed);

        set.SkipYesNoCheck();
        Assert.True(Play.Game.skipYesNo);
        // Each call flips the flag and swaps the label between the two strings.
        Assert.Equal("打工確認按紐：關", Play.Text("Set.skipYesNo_Text"));
        set.SkipYesNoCheck();
        Assert.False(Play.Game.skipYesNo);
        Assert.Equal("打工確認按紐：開", Play.Text("Set.skipYesNo_Text"));

        set.OpenUrl(0);
        // Opening link 0 also earns trophy 0.
        Assert.Equal(1, GameManager.trophy[0]);
        set.OpenUrl(4);
        Assert.Equal("http://www.taiwanjobs.gov.tw/Internet/index/index.aspx", Application.openedURLs.Last());
        set.UrlOpenOrClose(true);
        Assert.True(Play.Shown("Set.SeeUrl"));
        Assert.False(Play.Shown("Set.all"));
        set.UrlOpenOrClose(false);
        Assert.True(Play.Shown("Set.all"));
    }

    [Fact]
    public void A_sideways_drag_pans_the_camera_within_its_bounds()
    {
        Play.StartGame();
        Player.Drag(new Vector2(1000, 500), new Vector2(568, 700));
        // A drag of 432 pixels to the left lands the camera at x 3.4, with y and z unchanged.
        Assert.Equal(new Vector3(3.4f, 1f, -10f), Camera.main.transform.position);
        Camera.main.transform.position = new Vector3(5.5f, 1f, -10f);
        Player.Drag(new Vector2(1000, 500), new Vector2(800, 500));
        // At x 5.5 a further drag does not move the camera, so 5.5 acts as a bound.
        Assert.Equal(5.5f, Camera.main.transform.position.x);
        Play.Get<TouchMove>("TouchMove").CloseCamMove();
        Player.Drag(new Vector2(800, 500), new Vector2(1000, 500));
        // After camera moving is turned off, drags in either direction are ignored.
        Assert.Equal(5.5f, Camera.main.transform.position.x);
    }

    [Fact]
    public void A_vertical_drag_steps_the_list_by_hundreds_of_pixels_until_reset()
    {
        Play.StartGame();
        ValueSet trophy = Play.Get<ValueSet>("Trophy");
        trophy.OpenAll();
        RectTransform list = Play.Get<RectTransform>("Trophy.valueOnePos");
        Player.Drag(new Vector2(900, 300), new Vector2(900, 550));
        // A drag of 250 pixels up gives two 29-unit steps from -1167; dragging 110 back leaves
        // 140, which is one step.
        Assert.Equal(2 * 29f - 1167, list.anchoredPosition.y);
        Player.Drag(new Vector2(900, 550), new Vector2(900, 440));
        Assert.Equal(1 * 29f - 1167, list.anchoredPosition.y);
        trophy.OpenAll();
        Player.Frame();
        // Reopening the list puts it back at -1167 after a frame.
        Assert.Equal(-1167f, list.anchoredPosition.y);
    }

    [Fact]
    public void The_stop_tweens_command_ends_every_tween_then_its_block_goes_on()
    {
        Play.NewScene();
        Play.Flowchart.ExecuteBlock("Stop Tweens");
        // The block removes every iTween component from the scene and then finishes running.
        Assert.Empty(SceneManager.Objects.SelectMany(o => o.GetComponents<iTween>()));
        Assert.False(Play.Get<Block>("Flowchart").IsExecuting());
    }

    [Fact]
    public void Play_time_counts_whole_minutes_only_while_a_game_is_played()
    {
        Play.NewScene();
        Player.Wait(61f);
        // Time before a game starts is not counted.
        Assert.Equal(0, GameManager.playTime[0]);
        Play.Get<MenuSet>("Menu").GameStart(false);
        Player.Wait(59f);
        // 59 seconds into a game is not yet a whole minute.
        Assert.Equal(0, GameManager.playTime[0]);
        Player.Wait(62f);
        // After 121 seconds of play the count is two whole minutes.
        Assert.Equal(2, GameManager.playTime[0]);
    }
}
