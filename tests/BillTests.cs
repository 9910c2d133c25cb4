/*
 * Runs the game headlessly through Game.Start and the stub Host, then checks how bills are
 * collected. A bill collected after falling must end inactive at y -15, with the character's clip
 * on the frame that clearFrames lists for its current sequence. After 13 AddBill calls, an active
 * Bill(Clone) must be gone within 2.1 seconds. BDMoney's grid counts resting bills in a set way,
 * and a bill two lines away makes the character play a run sequence and then Collect_L.
 * RestingBill builds a resting bill by hand from a pooled inactive one, so the tests that use it
 * need at least one inactive bill tagged Kupyra in the scene.
 */
using System.Collections.Generic;
using System.Linq;
using GAF.Core;
using UnityEngine;
using Xunit;

public class BillTests
{
    /// <summary>
    /// Frame number of the character's clip at which a bill must be gone, keyed by the collect
    /// sequence playing at that moment; the first test looks up whatever sequence is current when
    /// the bill goes inactive, so a sequence missing here makes it throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, uint> clearFrames = new Dictionary<string, uint>
    {
        { "Collect_CL", 232 }, { "Collect_R1L", 405 }, { "Collect_L1L", 532 }, { "Collect_R2L", 676 }, { "Collect_L2L", 813 }, { "Collect_L", 948 },
        { "Collect_CM", 199 }, { "Collect_R1M", 321 }, { "Collect_L1M", 491 }, { "Collect_R2M", 635 }, { "Collect_L2M", 769 }, { "Collect_M", 909 },
        { "Collect_CH", 283 }, { "Collect_R1H", 363 }, { "Collect_L1H", 456 }, { "Collect_R2H", 590 }, { "Collect_L2H", 725 }, { "Collect_H", 862 },
    };

    /// <summary>
    /// Turns the first inactive bill tagged Kupyra into one resting at (x, y) with z 5; First
    /// throws when none is inactive, and the order of the tagged objects decides which bill is
    /// used.
    /// </summary>
    static Bill RestingBill(float x, float y)
    {
        Bill bill = GameObject.FindGameObjectsWithTag("Kupyra").Select(b => b.GetComponent<Bill>()).First(b => !b.activ);
        bill.activ = true;
        bill.transform.position = new Vector3(x, y, 5f);
        return bill;
    }

    [Fact]
    public void FallenBillsAreCollectedAtTheClearFrameOfTheirCell()
    {
        IManager manager = Game.Start();
        manager.AddBill();
        // Single throws unless exactly one bill is active after the one AddBill call.
        Bill bill = GameObject.FindGameObjectsWithTag("Kupyra").Select(b => b.GetComponent<Bill>()).Single(b => b.activ);
        GAFMovieClip clip = GameObject.FindWithTag("Player").GetComponent<GAFMovieClip>();
        Game.While(() => bill.activ, 40f);

        Assert.False(bill.activ);
        Assert.Equal(-15f, bill.transform.position.y);
        Assert.Equal(clearFrames[clip.currentSequence.name], clip.currentFrameNumber);
        Assert.Contains(GameObject.FindGameObjectsWithTag("DollarIco"), d => d.GetComponent<DollarAnim>().active);
    }

    [Fact]
    public void AddBillInstantiatesABillThatGoesWhenNoPooledOneIsFree()
    {
        IManager manager = Game.Start();
        for (int i = 0; i < 13; i++) manager.AddBill();
        GameObject clone = GameObject.Find("Bill(Clone)");
        Assert.True(clone.GetComponent<Bill>().activ);
        Game.Frames(2.1f);
        // Once destroyed, the clone compares equal to null through Object's == even though the
        // reference is still held, so this checks that it was destroyed within 2.1 seconds.
        Assert.True(clone == null);
    }

    [Fact]
    public void GridSkipsBillsOnAnEdgeAndFindMaxTakesTheLastFullestCell()
    {
        Game.Start();
        BDMoney grid = GameObject.Find("BDMoney").GetComponent<BDMoney>();
        grid.ClearGrid();
        grid.CreateGrid();
        Assert.Equal((6, 2, 0), (grid.line, grid.column, grid.summaryMoney));

        RestingBill(0f, -1.7f);
        RestingBill(-2.4f, -2.2f);
        RestingBill(0.8f, -2.2f);
        grid.ClearGrid();
        grid.CreateGrid();
        Assert.Equal(1, grid.grid[0, 0]);
        Assert.Equal(0, grid.grid[3, 0] + grid.grid[3, 1]);
        Assert.Equal((4, 0, 1), (grid.line, grid.column, grid.summaryMoney));
    }

    [Theory]
    [InlineData(2.4f, "Run_R1", 6)]
    [InlineData(-2.4f, "Run_L1", 0)]
    public void BeyondTwoLinesTheCharacterRunsThenReaches(float x, string run, int line)
    {
        Game.Start();
        Bill bill = RestingBill(x, -2.2f);
        GameObject player = GameObject.FindWithTag("Player");
        GAFMovieClip clip = player.GetComponent<GAFMovieClip>();
        var seen = new List<string>();
        bool mirrored = false;
        // Runs at most 300 frames and stops as soon as the bill goes inactive; seen adds a
        // sequence name only when it differs from the last one, so a sequence held over many
        // frames counts once, and mirrored records whether the x scale ever went negative.
        for (int i = 0; i < 300 && bill.activ; i++)
        {
            Host.Frame(Game.Dt);
            if (seen.LastOrDefault() != clip.currentSequence.name) seen.Add(clip.currentSequence.name);
            mirrored |= player.transform.localScale.x < 0;
        }
        // Idle is dropped before comparing, so on either side the order must be the run sequence
        // and then Collect_L.
        Assert.Equal(new[] { run, "Collect_L" }, seen.Where(s => s != "Idle"));
        Assert.Equal(x < 0, mirrored);
        Game.Frames(1.5f);
        Assert.Equal(line, player.GetComponent<Mechanic>().line);
        // Position is compared to 3 decimal places; afterwards the x scale must be positive 0.009,
        // so not mirrored.
        Assert.Equal(x, player.transform.position.x, 3);
        Assert.Equal(0.009f, player.transform.localScale.x);
    }
}
