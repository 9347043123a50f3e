/*
 * Runs timed effects frame by frame through Play.Run waits: the light of a damage explosion in
 * mission3, Checkpoint1 in mission1 and the hangar fade panel.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void ExplosionLightFadesEachStepAndRemovesItself()
    {
        Play.Scene("mission3");
        Play.Run("press Ground1 ApplyDamage 1000");
        Play.Run("wait 0.5");
        Assert.Equal(5.5f, Play.Get<Light>("Explosion(Clone)").intensity, 3);
        Play.Run("wait 1.2");
        Assert.Equal(0, Play.Count("Explosion(Clone)"));
    }

    [Fact]
    public void CheckpointFacesTheFarAircraftAndGoesTwoSecondsAfterItIsPassed()
    {
        Play.Scene("mission1");
        Transform checkpoint = Host.Find("Checkpoint1").transform, ac = Host.Find("AirCraft").transform;
        Assert.True(Vector3.Angle(checkpoint.forward, ac.position - checkpoint.position) < 1);
        // Setting z to 1990 passes Checkpoint1. Its audio must play within 0.04 s, and the object
        // must last 1.9 s more but be gone by 2.0 s.
        Play.Run("set AirCraft Transform.position 0,1000,1990");
        Play.Run("wait 0.04");
        Assert.True(Play.Get<AudioSource>("Checkpoint1").isPlaying);
        Play.Run("wait 1.9");
        Assert.Equal(1, Play.Count("Checkpoint1"));
        Play.Run("wait 0.1");
        Assert.Equal(0, Play.Count("Checkpoint1"));
    }

    [Fact]
    public void FadePanelFadesInAfterItsDelayThenStops()
    {
        Play.Scene("hangar");
        var panel = Play.Get<UIPanel>("FadePanel");
        Play.Run("press FadePanel GetStart");
        Play.Run("wait 1.98");
        // Alpha is still 0 at 1.98 s after GetStart and 0.11 at 3.0 s, so the fade begins between
        // those two times.
        Assert.Equal(0, panel.alpha);
        Play.Run("wait 1.02");
        Assert.Equal(0.11f, panel.alpha, 3);
        Play.Run("wait 10");
        Assert.True(panel.alpha >= 1);
        Assert.False(Play.Get<SetAlphaSlow>("FadePanel").enabled);
    }
}
