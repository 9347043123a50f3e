/*
 * Spawns Ground1's own explosion prefab ten units beside it, with its armor set to 50, and expects
 * the target gone, a wreck cloned and Ground1 dropped from TargetType.Targets.
 */
using UnityEngine;
using Xunit;

public class DamageTests
{
    [Fact]
    public void ExplosionBesideATargetDestroysItIntoAWreck()
    {
        Play.Scene("mission3");
        var ground = Play.Get<Destructable>("Ground1");
        Host.Set(ground, "Armor", 50f);
        Object.Instantiate(ground.BangPref, ground.transform.position + new Vector3(10, 0, 0), Quaternion.identity);
        Play.Run("wait 0.1");
        Assert.Null(GameObject.Find("Ground1"));
        Assert.NotNull(GameObject.Find("Wreck(Clone)"));
        Assert.DoesNotContain(TargetType.Targets, t => t.name == "Ground1");
    }
}
