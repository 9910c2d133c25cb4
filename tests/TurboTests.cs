/*
 * Tests the turbo bonus: fast swipes fill the progress bar until bonus mode starts, a Packman or a
 * truck runs through and then hands control back to the player's character, and the threshold, the
 * bill lanes and the 500-point truck ride are checked. SwipeUntilTurbo drives the bar and reports
 * the highest progress it saw.
 */
using System.Linq;
using GAF.Core;
using UnityEngine;
using Xunit;

public class TurboTests
{
    /// <summary>Swipes ten times a second until the turbo starts; returns the highest progress seen.</summary>
    static float SwipeUntilTurbo(IManager manager)
    {
        float progress = 0f;
        // Capped at 30 × 15 = 450 frames (15 s); the loop stops once bonus mode starts.
        for (int i = 0; i < 30 * 15 && !manager.bonusMode; i++)
        {
            User.Swipe(i);
            Host.Frame(Game.Dt);
            // Clamping to the range from the current best up to 100 keeps a running maximum capped
            // at 100: best 40 with a reading of 35 stays 40.
            progress = Mathf.Clamp(manager._valueProgress, progress, 100f);
        }
        Assert.True(manager.bonusMode);
        return progress;
    }

    [Fact]
    public void FastTapsFillTheBarAndPackmanSweepsThenHandsBack()
    {
        IManager manager = Game.Start();
        GameObject player = GameObject.FindWithTag("Player");
        Mechanic mechanic = player.GetComponent<Mechanic>();
        Assert.True(SwipeUntilTurbo(manager) >= 99f);
        Packman packman = Game.Any("Packman").GetComponent<Packman>();
        // During the turbo the player object is hidden and Packman starts on the player's line.
        Assert.False(player.activeSelf);
        Assert.Equal(mechanic.line, packman.getLine);

        Game.While(() => manager.bonusMode, 30f);
        Assert.False(manager.bonusMode);
        Assert.True(player.activeSelf);
        Assert.False(packman.gameObject.activeSelf);
        // Afterwards the player takes Packman's line and x position, and Packman is left on its
        // From_Pacman sequence.
        Assert.Equal(packman.line, mechanic.line);
        Assert.Equal(packman.transform.position.x, player.transform.position.x);
        Assert.Equal("From_Pacman", packman.GetComponent<GAFMovieClip>().currentSequence.name);
    }

    [Fact]
    public void TheTruckDestroysABillInItsPathByContactAndHandsBack()
    {
        IManager manager = Game.Start("GameFemale");
        SwipeUntilTurbo(manager);
        Bill bill = GameObject.FindGameObjectsWithTag("Kupyra")[0].GetComponent<Bill>();
        bill.activ = true;
        // The bill is placed at (0, -2.2) during the truck run, in the truck's path.
        bill.transform.position = new Vector3(0f, -2.2f, 5f);
        Game.While(() => bill.activ, 20f);
        Assert.False(bill.activ);
        Assert.True(manager.bonusMode);
        Assert.NotNull(bill.GetComponent<Rigidbody2D>());
        // Hit by the truck, the bill is deactivated, gains a Rigidbody2D and is parked at y = -15
        // while bonus mode is still on.
        Assert.Equal(-15f, bill.transform.position.y);

        Game.While(() => manager.bonusMode, 30f);
        Assert.False(manager.bonusMode);
        Assert.True(GameObject.FindWithTag("Player").activeSelf);
        Assert.Equal(Game.Any("Truck").GetComponent<Truck>().line, GameObject.FindWithTag("Player").GetComponent<Mechanic>().line);
    }

    [Fact]
    public void TheThresholdIsSavedPerSceneAndReadBackAtStart()
    {
        IManager manager = Game.Start();
        manager.score = 2000;
        Host.Frame(Game.Dt);
        Game.Click("prop_Dog");
        // Buying the dog sets the threshold to 5 and saves it under Speed_mode1; the female scene
        // starts at 10, and a saved 7 is read back.
        Assert.Equal(5f, manager._speedBonusMode);
        Assert.Equal(5, PlayerPrefs.GetInt("Speed_mode1"));
        Host.LoadScene("GameFemale");
        Host.Frame(Game.Dt);
        Assert.Equal(10f, Game.Manager._speedBonusMode);
        Assert.Equal(7f, Game.Start("GameMale", ("Speed_mode1", 7))._speedBonusMode);
    }

    [Fact]
    public void ProgressFallsBackWhenTheRateDropsBefore99()
    {
        IManager manager = Game.Start();
        // 90 frames of swiping is 3 s, which raises the progress above 10.
        for (int i = 0; i < 90; i++) { User.Swipe(i); Host.Frame(Game.Dt); }
        Assert.True(manager._valueProgress > 10f);
        Game.Frames(1.1f);
        // About 1.1 s without swipes drops the progress back to 0.
        Assert.Equal(0f, manager._valueProgress);
    }

    [Fact]
    public void AddBillSpreadsLanesFiveThreeThree()
    {
        IManager manager = Game.Start();
        // Eleven bills: five go to the left lane (vector 0, x ≤ -1), three to the middle and three
        // to the right.
        for (int i = 0; i < 11; i++) manager.AddBill();
        Bill[] bills = GameObject.FindGameObjectsWithTag("Kupyra").Select(b => b.GetComponent<Bill>()).Where(b => b.activ).ToArray();
        Assert.Equal(5, bills.Count(b => b.vector == 0 && b.transform.position.x <= -1f));
        Assert.Equal(3, bills.Count(b => b.vector == 1 && b.transform.position.x >= -1f && b.transform.position.x <= 1f));
        Assert.Equal(3, bills.Count(b => b.vector == 2 && b.transform.position.x >= 1f));
    }

    [Fact]
    public void PassingFiveHundredBringsTheTruckOnceThenTheCharacterBackOnItsLine()
    {
        IManager manager = Game.Start();
        GameObject player = GameObject.FindWithTag("Player");
        GameObject truck = Game.Any("BonusTruck");
        player.GetComponent<Mechanic>().line = 1;
        player.transform.position = new Vector3(-1.6f, -1.6f, 0f);
        manager.score = 501;
        Host.Frame(Game.Dt);
        Assert.True(truck.activeSelf);
        Assert.True(manager.bonusMode);
        // During the ride the character is hidden at scale 0 and its Mechanic is disabled.
        Assert.Equal(0f, player.transform.localScale.x);
        Assert.False(player.GetComponent<Mechanic>().enabled);

        // Waits up to 40 s for the truck to leave.
        Game.While(() => truck.activeSelf, 40f);
        Assert.False(truck.activeSelf);
        Assert.False(manager.bonusMode);
        Assert.Equal(0.009f, player.transform.localScale.x);
        Assert.True(player.GetComponent<Mechanic>().enabled);
        Assert.Equal(1, player.GetComponent<Mechanic>().line);
        Assert.Equal(-1.6f, player.transform.position.x, 3);
    }
}
