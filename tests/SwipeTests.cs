/*
 * Checks what one swipe does: the score and click count, the +score popup, the note it flings and
 * the bill that follows. Game.Swipe runs a press, drag and release over three frames, and the test
 * then changes SKU flags, the open shop and bonus mode to check how much each swipe earns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SwipeTests
{
    [Fact]
    public void SwipeEarnsCountsAClickAndFlingsANoteThatAsksForABill()
    {
        IManager manager = Game.Start();
        Game.Swipe();
        Assert.Equal(1, manager.score);
        Assert.Equal(1, manager.click);
        // Exactly one +score popup is following after the swipe.
        Assert.Single(GameObject.FindGameObjectsWithTag("Score"), p => p.GetComponent<PlusScore>().follow);
        Money note = GameObject.FindGameObjectsWithTag("Money").Select(m => m.GetComponent<Money>()).Single(m => m._followMoney);

        Game.Frames(2f);
        Assert.False(note._followMoney);
        // After 2 s the note has stopped following and rests at y = -10, and exactly one bill is
        // active.
        Assert.Equal(-10f, note.transform.position.y, 3);
        Assert.Single(GameObject.FindGameObjectsWithTag("Kupyra"), b => b.GetComponent<Bill>().activ);

        manager.sku_tap_100 = true;
        Game.Swipe();
        // With tap_100 each swipe earns 100: 1 + 100 = 101.
        Assert.Equal(101, manager.score);

        Game.Click("PropTab");
        Game.Swipe();
        // With the shop open the swipe earns nothing, and the click count reads 2 after these
        // swipes.
        Assert.Equal(101, manager.score);
        Assert.Equal(2, manager.click);
        Game.Click("CloseShop");
        Game.Swipe();
        Assert.Equal(201, manager.score);

        manager.sku_tap_500 = true;
        manager.bonusMode = true;
        Game.Swipe();
        // In bonus mode with tap_500 the swipe earns 500 and not 600, even though tap_100 is still
        // set: 201 + 500 = 701.
        Assert.Equal(701, manager.score);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Score"), p => p.GetComponent<PlusScore>().follow && p.GetComponent<PlusScore>()._mode4.activeSelf);
    }
}
