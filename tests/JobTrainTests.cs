/*
 * Drives the JobTrainFun screen through the scene that Play builds and checks what a visit shows.
 * Every visit goes through Visit, which points GameManager's static targetHouse at a site before
 * opening the screen. The checks read the Fungus flowchart's variables and its list of executed
 * blocks, and whether the two buttons are shown. Between them, the cases cover the first visit in
 * the tutorial, the unlock limits for round one and round two, and pressing unlock until nothing
 * is left.
 */
using Xunit;

public class JobTrainTests
{
    /// <summary>
    /// Setting targetHouse before Open lets a case stand for a visit to any site without tapping
    /// the map first. The component is returned so that a case can press its buttons.
    /// </summary>
    private static JobTrainFun Visit(string site)
    {
        GameManager.targetHouse = site;
        JobTrainFun jobTrain = Play.Get<JobTrainFun>("JobTrain");
        jobTrain.Open();
        return jobTrain;
    }

    [Fact]
    public void Visiting_a_site_talks_about_it_and_offers_what_it_can_unlock()
    {
        Play.StartGame();
        // Tapping the house and answering yes leaves targetHouse set by the game itself, so the
        // Visit below reuses that value rather than a hand-typed name.
        Player.Tap("Job Training_2");
        Play.Game.GoHouse("yes");
        Visit(GameManager.targetHouse);
        Assert.Equal(2, Play.Flowchart.GetIntegerVariable("JobCharater"));
        Assert.StartsWith("JobTalk [", Play.LastBlock);
        Assert.True(Play.Shown("JobTrain.unlockHouse_Button"));
        Assert.Equal(1, GameManager.trophy[1]);
        Assert.True(Play.Shown("JobTrain.unlockTrophy_Button"));
    }

    [Fact]
    public void The_very_first_visit_is_the_tutorial_talk()
    {
        // Only NewScene runs here, not a menu start, so the game is still in the tutorial; the
        // first visit is expected to set teach to 1 and to offer no trophy.
        Play.NewScene();
        GameManager.unlockWork[0] = 1;
        Visit("Job Training_1");
        Assert.Equal(0, Play.Flowchart.GetIntegerVariable("JobCharater"));
        Assert.True(Play.Shown("JobTrain.unlockHouse_Button"));
        Assert.Equal(1, Play.Game.teach);
        Assert.False(Play.Shown("JobTrain.unlockTrophy_Button"));
    }

    [Fact]
    public void A_workplace_qualifies_only_above_its_total_and_some_only_in_round_two()
    {
        Play.StartGame();
        GameManager.unlockWork[0] = 1;
        GameManager.BossPower[0] = 50;
        // Workplace 0 is already unlocked, and a boss value of 50 alone leaves the unlock button
        // hidden; raising one knight value to 51 is expected to show it.
        Visit("Job Training_1");
        Assert.False(Play.Shown("JobTrain.unlockHouse_Button"));
        GameManager.KinghtPower[3] = 51;
        Visit("Job Training_1");
        Assert.True(Play.Shown("JobTrain.unlockHouse_Button"));

        Play.StartGame();
        GameManager.unlockWork[3] = GameManager.unlockWork[4] = 1;
        // With workplaces 3 and 4 unlocked, 401 in one boss value still gives nothing in round
        // one; switching GameTime[0] to 2 makes the same site offer the unlock.
        GameManager.BossPower[1] = 401;
        Visit("Job Training_2");
        Assert.False(Play.Shown("JobTrain.unlockHouse_Button"));
        GameManager.GameTime[0] = 2;
        Visit("Job Training_2");
        Assert.True(Play.Shown("JobTrain.unlockHouse_Button"));
    }

    [Fact]
    public void Each_press_unlocks_only_the_first_qualifying_workplace_and_none_left_hides_the_button()
    {
        Play.StartGame();
        GameManager.BossPower[2] = 101;
        JobTrainFun jobTrain = Visit("Job Training_1");
        jobTrain.UseUnlockHouse();
        // The range [0..3] takes the first three workplaces; one press unlocks only the first of
        // them, even though 101 in BossPower[2] qualifies more.
        Assert.Equal(new[] { 1, 0, 0 }, GameManager.unlockWork[0..3]);
        Assert.StartsWith("workHouseUnlock [", Play.LastBlock);
        jobTrain.UseUnlockHouse();
        jobTrain.UseUnlockHouse();
        Assert.Equal(new[] { 1, 1, 1 }, GameManager.unlockWork[0..3]);
        // After three presses the button is still shown, so it is only the press that finds
        // nothing left to unlock that hides it.
        Assert.True(Play.Shown("JobTrain.unlockHouse_Button"));

        // Counting the executed blocks before the fourth press shows that a press with nothing to
        // unlock runs no flowchart block.
        int blocks = Play.Flowchart.executedBlocks.Count;
        jobTrain.UseUnlockHouse();
        Assert.Equal(0, GameManager.unlockWork[9]);
        Assert.Equal(blocks, Play.Flowchart.executedBlocks.Count);
        Assert.False(Play.Shown("JobTrain.unlockHouse_Button"));
    }
}
