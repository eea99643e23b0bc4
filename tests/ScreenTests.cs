/*
 * Checks the calendar, the two skill screens and the shop screen through the scene that Play
 * builds. The calendar cases pass a month and date through GameManager's statics and read back the
 * flowchart's calendarButton variable, the visible month page and the page sprite. The skill cases
 * set whole power arrays and check the sums, the faces chosen from them, the counting-up that
 * takes place over frames and the outfit images. The shop cases step through the shops in both
 * directions and read the name, the hours, the trust text and the favour slider.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// UseFuntionUI is cleared before each open, so one case can open the calendar many times
    /// without closing it; the result is the flowchart's calendarButton string.
    /// </summary>
    private static string OpenCalendar(int month, int date)
    {
        GameManager.month = month;
        GameManager.date = date;
        Play.Game.UseFuntionUI = false;
        Play.Get<UIManager>("Calendar").CalendarOpen();
        return Play.Flowchart.GetStringVariable("calendarButton");
    }

    [Fact]
    public void The_calendar_opens_on_this_month_and_tells_its_story()
    {
        Play.StartGame();
        // On December 2 the story is work; December shows page Calendar12 and sprite 0.
        Assert.Equal("work", OpenCalendar(12, 2));
        Assert.True(Play.Shown("Calendar.Calendar12"));
        Assert.Equal("Calendar.calendarSprite[0]", Play.Get<Image>("Calendar.calendarImage").sprite.name);
        Assert.Equal("open", Play.Get<Animator>("Calendar.CalendarAnim").trigger);
        Assert.StartsWith("Calendar [calendarButton=work", Play.LastBlock);
        Assert.False(Play.Game.canUseHouse);
    }

    [Fact]
    public void Special_dates_are_told_on_days_off()
    {
        Play.StartGame();
        // The four listed dates give back their own m/d text; for other dates, 1/6 gives work and
        // 1/7 gives none.
        Assert.Equal("12/24", OpenCalendar(12, 24));
        Assert.Equal("1/1", OpenCalendar(1, 1));
        Assert.Equal("1/31", OpenCalendar(1, 31));
        Assert.Equal("2/14", OpenCalendar(2, 14));
        Assert.Equal("work", OpenCalendar(1, 6));
        Assert.Equal("none", OpenCalendar(1, 7));
    }

    [Fact]
    public void Paging_moves_one_month_within_winter_and_close_hides_every_page()
    {
        Play.StartGame();
        OpenCalendar(12, 1);
        UIManager calendar = Play.Get<UIManager>("Calendar");
        // Paging is held to December through February: from December, next goes to January, and
        // two more go to February only, since the second does nothing; three backs return to
        // December and stop there.
        calendar.Calendar("next");
        Assert.True(Play.Shown("Calendar.Calendar1"));
        Assert.False(Play.Shown("Calendar.Calendar12"));
        calendar.Calendar("next");
        calendar.Calendar("next");
        Assert.True(Play.Shown("Calendar.Calendar2"));
        // Sprite 2 goes with February, following sprite 0 for December.
        Assert.Equal("Calendar.calendarSprite[2]", Play.Get<Image>("Calendar.calendarImage").sprite.name);
        calendar.Calendar("back");
        calendar.Calendar("back");
        calendar.Calendar("back");
        Assert.True(Play.Shown("Calendar.Calendar12"));
        Assert.False(Play.Shown("Calendar.Calendar1"));

        calendar.Calendar("close");
        Assert.False(Play.Shown("Calendar.Calendar12"));
        Assert.True(Play.Game.canUseHouse);
        // After close, paging shows no page, so next leaves Calendar1 hidden.
        calendar.Calendar("next");
        Assert.False(Play.Shown("Calendar.Calendar1"));
    }

    [Fact]
    public void Skills_show_the_knight_then_the_boss_with_their_sum_face_and_matching_outfit()
    {
        Play.StartGame();
        GameManager.KinghtPower = new[] { 10, 20, 5, 0, 15, 30 };
        GameManager.BossPower = new[] { 1, 2, 3, 4, 5, 6 };
        GrilScore gril = Play.Get<GrilScore>("Gril");
        gril.Open();
        Assert.Equal("GrilOpen", Play.Animation("Gril"));
        // The knight values add up to 10+20+5+0+15+30 = 80; each text and slider shows its own
        // value, and a sum of 80 is expected to show face 1.
        Assert.Equal("80", Play.Text("Gril.Alltext"));
        Assert.Equal("30", Play.Text("Gril.score_Text[5]"));
        Assert.Equal(20f, Play.Get<Slider>("Gril.score_Slider[1]").value);
        Assert.True(Play.Shown("Gril.GrilFace[1]"));
        string outfit = Play.Get<Image>("Gril.Knight_render").sprite.name;
        // The back image has to share the front's outfit: its name is the front's with
        // knight_drass replaced by knight_back.
        Assert.Equal(outfit.Replace("knight_drass", "knight_back"), Play.Get<Image>("Gril.kback_render").sprite.name);

        // Score switches to the boss, whose values add up to 1+2+3+4+5+6 = 21, and a sum of 21 is
        // expected to show face 0 instead of face 1.
        gril.Score();
        Assert.Equal("21", Play.Text("Gril.Alltext"));
        Assert.True(Play.Shown("Gril.GrilFace[0]"));
        Assert.False(Play.Shown("Gril.GrilFace[1]"));
        outfit = Play.Get<Image>("Gril.Boss_render").sprite.name;
        Assert.Equal(outfit.Replace("boss_drass", "boss_back"), Play.Get<Image>("Gril.bback_render").sprite.name);
    }

    [Fact]
    public void Skills_count_up_over_three_seconds_with_unchanged_ones_in_orange()
    {
        Play.StartGame();
        GameManager.BossPower = new[] { 40, 20, 5, 0, 15, 30 };
        Play.Get<PowerScore>("Power").CountScore();
        // After one frame the first slider is expected to sit part way, between 0.1 and 39, on its
        // way to 40.
        Player.Frame();
        Assert.InRange(Play.Get<Slider>("Power.score_Slider[0]").value, 0.1f, 39f);
        // Index 3, the one boss value set to 0, is expected in orange (255, 181, 75), while the
        // label beside it stays white.
        Assert.Equal<Color>(new Color32(255, 181, 75, 255), Play.Get<Text>("Power.score_Text[3]").color);
        Assert.Equal<Color>(new Color32(255, 255, 255, 255), Play.Get<Text>("Power.score_Word[0]").color);
        // After 3.1 seconds every value has reached its full number.
        Player.Wait(3.1f);
        Assert.Equal("40", Play.Text("Power.score_Text[0]"));
        Assert.Equal(30f, Play.Get<Slider>("Power.score_Slider[5]").value);

        // With getGril at 2, CountScore is expected to count the knight values, so KinghtPower[4]
        // = 7 shows at index 4.
        GameManager.getGril = 2;
        GameManager.KinghtPower[4] = 7;
        Play.Get<PowerScore>("Power").CountScore();
        Player.Wait(3.1f);
        Assert.Equal("7", Play.Text("Power.score_Text[4]"));
    }

    [Fact]
    public void Shops_start_at_the_first_and_wrap_both_ways()
    {
        Play.StartGame();
        GameManager.npcFavor[9] = 35;
        NpcFuntionUI npc = Play.Get<NpcFuntionUI>("Npc");
        npc.Open();
        // FristOpen puts the screen on the first shop, 8-12, with sprite 0 and the background
        // turned on.
        npc.FristOpen();
        Assert.Equal("8-12", Play.Text("Npc.company"));
        Assert.Equal("營業時間：全日無休", Play.Text("Npc.workTime"));
        Assert.Equal("Npc.npcSprite[0]", Play.Get<SpriteRenderer>("Npc.NpcSpriteRender").sprite.name);
        Assert.True(Play.Get<SpriteRenderer>("Npc.backGround").enabled);
        // Going back from the first shop wraps to the last one, index 9, whose favour of 35 fills
        // the slider; going forward from there wraps back to 8-12.
        npc.ChooseHouse(false);
        Assert.Equal("勇者公司", Play.Text("Npc.company"));
        Assert.Equal(35f, Play.Get<Slider>("Npc.Faver_Slider").value);
        Assert.Equal("Npc.backGroundSprite[9]", Play.Get<SpriteRenderer>("Npc.backGround").sprite.name);
        npc.ChooseHouse(true);
        Assert.Equal("8-12", Play.Text("Npc.company"));

        // CloseP only turns off the background renderer; it takes Close to give the map back.
        npc.CloseP();
        Assert.False(Play.Get<SpriteRenderer>("Npc.backGround").enabled);
        npc.Close();
        Assert.True(Play.Game.canUseHouse);
    }

    [Fact]
    public void Trust_levels_read_stranger_to_close_and_an_unknown_level_keeps_the_last()
    {
        Play.StartGame();
        GameManager.npcFavorLevel = new[] { 1, 2, 3, 4, 5, 0, 0, 0, 0, 0 };
        NpcFuntionUI npc = Play.Get<NpcFuntionUI>("Npc");
        npc.Open();
        // The fifth expected text repeats the fourth: as the case's name says, a level with no
        // wording of its own leaves the previous text in place.
        string[] levels = { "信賴值：陌生", "信賴值：普通", "信賴值：熟識", "信賴值：親密", "信賴值：親密" };
        foreach (string level in levels)
        {
            npc.ChooseHouse(true);
            Assert.Equal(level, Play.Text("Npc.FavorLevel"));
        }
    }
}
