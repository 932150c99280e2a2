/*
 * Checks gameplay scene scripts after entering free mode: spinning props, a trigger that shows its
 * renderer, collisions at a bus stop, a walker's round trip, map pins and GameManager fields reset
 * on load.
 */
using UnityEngine;
using Xunit;

public class SceneBehaviourTests : GameTest
{
    [Fact]
    public void SpinnersTriggersTextureAndAds()
    {
        Run("tap FreeModeBtn", "wait 0.1");
        Assert.Contains("ConsoliAds.ShowInterstitial(0)", Printed());
        Vector3 rotor = Obj("Rotor").transform.localEulerAngles, windmill = Obj("Windmill").transform.localEulerAngles;
        Run("wait 0.5");
        // Rotor gains 120 degrees and windmill 50 in half a second, so 240 and 100 degrees per
        // second; the modulo handles wrapping past 360.
        Assert.Equal((rotor.x + 120) % 360, Obj("Rotor").transform.localEulerAngles.x, 1);
        Assert.Equal((windmill.z + 50) % 360, Obj("Windmill").transform.localEulerAngles.z, 1);

        GameObject toggle = Obj("ToggleTrigger");
        Assert.False(toggle.GetComponent<Renderer>().enabled);
        Run("enter Player ToggleTrigger");
        Assert.True(toggle.GetComponent<Renderer>().enabled);
        Run("leave Player ToggleTrigger");
        Assert.False(toggle.GetComponent<Renderer>().enabled);

        Run("enter Player Target", "enter Player BusStop");
        Assert.Contains("Car Collides", Printed());
        Assert.True(Obj("Player").activeSelf);
        // A passenger reaching the bus stop is hidden and the signboard switches to SignTexture,
        // while the player entering the same stop stays active.
        Run("enter Passenger BusStop");
        Assert.False(Obj("Passenger").activeSelf);
        Assert.Equal("SignTexture", Obj("Signboard").GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void WalkerGoesToItsDestinationAndBack_PinZoomsOnLevel1_TestingResetsAndRunsOnce()
    {
        // Loading gameplay must reset beforevan to -1 and beforelife to 2 regardless of the old
        // value.
        GameManager.Instance.beforevan = 5;
        Run("tap FreeModeBtn", "wait 0.1");
        Assert.Equal(-1, GameManager.Instance.beforevan);
        Assert.Equal(2, GameManager.Instance.beforelife);
        // setProgress is cleared within one short wait, so the progress step runs once.
        GameManager.Instance.setProgress = true;
        Run("wait 0.1");
        Assert.False(GameManager.Instance.setProgress);

        Transform walker = Obj("Walker").transform;
        // Walker reaches x 4 to 6 by 2.4 s, has turned to 180 by 5 s, passes x 4 to 6 again at 7.5
        // s and is back near 0 facing 0 at 10 s.
        Run("wait 2.4");
        Assert.InRange(walker.position.x, 4, 6);
        Run("wait 2.6");
        Assert.Equal(180, walker.eulerAngles.y, 1);
        Run("wait 2.5");
        Assert.InRange(walker.position.x, 4, 6);
        Run("wait 2.5");
        Assert.InRange(walker.position.x, 0, 0.5f);
        Assert.Equal(0, walker.eulerAngles.y, 1);

        Assert.True(Obj("BankPin").transform.localScale.x > 1);
        Assert.Equal(1, Obj("MallPin").transform.localScale.x);
    }
}
