/*
 * Checks gameplay rules by driving scene 3 through the static Game helpers: each test loads the
 * scene, waits one step with Do, sets or triggers some state, and asserts on what follows. Do runs
 * semicolon-separated wait and hold commands, and Until repeats a command until its condition
 * holds.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(2, "2 / 4")]
    [InlineData(7, "7 ")]
    [InlineData(12, "12 / 12")]
    public void StarCounterShowsProgressThenTheCountThenTheFullTotal(int stars, string text)
    {
        Load(3);
        // Every test waits one step after Load before touching the scene's objects.
        Do("wait 1");
        Get<DataManager>("URO").StarCount = stars;
        Hud.UpdateStarCounter();
        Assert.Equal(text, Hud.StarCounterText.text);
    }

    [Theory]
    [InlineData(11, 6)]
    [InlineData(12, 5)]
    public void GatewayLeadsToTheEndingThatTheStarCountEarns(int stars, int scene)
    {
        Load(3);
        Do("wait 1");
        Get<DataManager>("URO").StarCount = stars;
        Hud.GatewayPortal.SetActive(true);
        PC.transform.position = Find("GatewayVolume").transform.position;
        Do("wait 50");
        // After 50 steps in the gateway the scene is still 3, and one more step switches it, so
        // the switch happens on that step.
        Assert.Equal(3, Scene);
        Do("wait 1");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void SecondDeathDuringARespawnStartsNoSecondRespawn()
    {
        Load(3);
        Do("wait 1");
        PC.Death();
        Do("wait 50");
        PC.Death();
        // Only one fade exists while the first respawn runs.
        Assert.Equal(1, Count("Death Fade(Clone)"));
        Do("wait 170");
        PC.Death();
        Assert.Equal(2, Count("Death Fade(Clone)"));
    }

    [Fact]
    public void LandSpeedCapLeavesVerticalSpeedAlone()
    {
        Load(3);
        Do("wait 1;hold LeftShift+S 12;hold LeftShift+S+Space 3");
        // The y speed is 9 - 2 * 25 * 0.02 = 8, compared to three decimals.
        Assert.Equal(9 - 2 * 25 * 0.02f, Body.velocity.y, 3);
        // Only x and z go into this magnitude, expected to be 10 + 30 * 0.02 = 10.6.
        Assert.Equal(10 + 30 * 0.02f, new Vector3(Body.velocity.x, 0, Body.velocity.z).magnitude, 3);
    }

    [Fact]
    public void ReachingACheckpointLightsItsFlagAndDimsThePreviousOne()
    {
        Load(3);
        var checkpoints = Get<CheckpointManager>("URO");
        SpriteRenderer first = Get<SpriteRenderer>("Flag 1"), second = Get<SpriteRenderer>("Flag 2");
        Do("wait 1");
        Assert.Same(checkpoints.GreenFlagSprite, first.sprite);
        Until(() => checkpoints.PlayerCheckpointID == 1, "hold W 1");
        Assert.Same(checkpoints.GreenFlagSprite, second.sprite);
        Assert.Same(checkpoints.RedFlagSprite, first.sprite);
        // Going back to checkpoint 0 reverses the two flags, so lighting follows the current
        // checkpoint and not the highest one reached.
        Until(() => checkpoints.PlayerCheckpointID == 0, "hold S 1");
        Assert.Same(checkpoints.GreenFlagSprite, first.sprite);
        Assert.Same(checkpoints.RedFlagSprite, second.sprite);
    }

    [Fact]
    public void RainbowTrailResetsWhenItsTimeRunsOut()
    {
        Load(3);
        var trail = Get<Collect_RainbowTrail>("Rainbow Trail");
        Until(() => !trail.OriginObj.activeSelf, "hold W 1");
        Do("hold W 18");
        Assert.Single(trail.collectedObjects);
        Do("wait 870");
        Assert.False(trail.OriginObj.activeSelf);
        // The third argument allows at most 20 tries.
        Until(() => trail.OriginObj.activeSelf, "wait 1", 20);
        Assert.All(trail.TrailObjects, m => Assert.False(m.activeSelf));
        Assert.Empty(trail.collectedObjects);
        Assert.False(trail.Music.isPlaying);
        Assert.Equal(AudioManager.Volume_Music, Get<AudioSource>("Bonus Music").volume);
        // Stars earned from the trail stay counted after the reset.
        Assert.Equal(4, Get<DataManager>("URO").StarCount);
    }

    [Fact]
    public void CrumblePlatformThatNobodyTouchesStaysUp()
    {
        Load(3);
        Do("wait 300");
        // After 300 untouched steps the platform is still at 1.25 and has no gravity.
        Assert.Equal(1.25f, Find("Crumble Platform").transform.position.y, 3);
        Assert.False(Get<Rigidbody>("Crumble Platform").useGravity);
    }
}
