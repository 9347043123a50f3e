/*
 * Checks weapons and enemies in missions 3, 5 and 6: rocket salvos, blast damage, guided missiles
 * and missiles fired from a rack, HUD target marks, target destruction, and the enemy jet's chase,
 * terrain avoidance and escape points. Clones are counted by name through Play.Count, and private
 * fields such as Armor and toRot are read through Play.Field.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
    static Transform Find(string name) => Host.Find(name).transform;

    [Fact]
    public void RocketSalvoFiresThirtyRocketsAtCarrierSpeedPlus300()
    {
        Play.Scene("mission6");
        Play.Run("press Weapon NextWeapon");
        Assert.Equal("ROC", Play.Get<UILabel>("WeaponLabel").text);
        Assert.Equal("nonGuid", Play.Get<TarSys>("AirCraft").Type);
        Vector3 carrier = Play.Get<Rigidbody>("AirCraft").velocity;
        // Thirty-one presses show that the salvo stops at thirty rockets.
        for (int i = 0; i < 31; i++) Play.Run("press NAR Fires");
        Assert.Equal(30, Play.Count("Rocket(Clone)"));
        // Taking away the carrier's velocity, read before firing, leaves the launch velocity,
        // whose forward part must be 300 to the nearest unit.
        Vector3 launch = Host.Find("Rocket(Clone)").GetComponent<Rigidbody>().velocity - carrier;
        Assert.Equal(300, Vector3.Dot(launch, Find("AirCraft").forward), 0);
    }

    [Fact]
    public void RocketExplodesOnContactAndHurtsByDistance()
    {
        Play.Scene("mission6");
        Host.Set(Play.Get<Destructable>("Ground1"), "Armor", 1000f);
        // A rocket prefab is dropped from 12 up at z 3000 and left one second to reach Ground1.
        // Armor starts at 1000 so the loss can be checked against the formula below.
        Object.Instantiate(Play.Get<AtLaunch>("Bomb").RocPref, new Vector3(0, 12, 3000), Quaternion.identity);
        Play.Run("wait 1");
        Transform bang = Find("Explosion(Clone)");
        Assert.Equal(1, Play.Count("One shot audio"));
        float d = (bang.position - Find("Ground1").position).magnitude;
        // With d the distance from the blast to the target, the armor left is 1000 - 500/d -
        // 100·(1 - d/50). At d = 10, that is 1000 - 50 - 80 = 870.
        Assert.Equal(1000 - 500 / d - 100 * (1 - d / 50), Play.Field<float>(Play.Get<Destructable>("Ground1"), "Armor"), 1);
    }

    [Fact]
    public void GuidedRocketHitsTheNearestGroundTargetAndTheNextWeaponIsReady()
    {
        Play.Scene("mission5");
        Play.Run("press Weapon NextWeapon");
        Assert.Equal("AT", Play.Get<UILabel>("WeaponLabel").text);
        // NextWeapon selecting AT must aim TarSys at Ground1 before the aircraft is moved to
        // 0,300,2000 to fire.
        Assert.Equal(Find("Ground1"), Play.Get<TarSys>("AirCraft").target);
        Play.Run("set AirCraft Transform.position 0,300,2000");
        Play.Run("press AT Fires");
        Play.Run("wait 0.02");
        // Firing removes the AT object and moves Weaponary.current to 2. Within 15 s the missile
        // must destroy Ground1, and TarTo must then turn to Ground2.
        Assert.Null(GameObject.Find("AT"));
        Assert.Equal(2, Play.Get<Weaponary>("Weapon").current);
        Play.Run("wait 15");
        Assert.Null(GameObject.Find("Ground1"));
        Assert.Equal(Find("Ground2"), Play.Get<TarTo>("TarTo").target);
    }

    [Fact]
    public void AirRackFiresItsChildrenOneByOneAtTheAirTarget()
    {
        Play.Scene("mission3");
        PlayerPrefs.SetString("WEP1", "AA");
        // ReSet, pressed after WEP1 is changed, must put an AA rack on Pylon1 with EnemyJet as the
        // target.
        Play.Run("press Weapon ReSet");
        Play.Run("press Weapon NextWeapon");
        Assert.Equal(Find("EnemyJet"), Play.Get<TarSys>("AirCraft").target);
        Transform rack = Find("AirCraft/Weapon/Pylon1/AA");
        Play.Run("press AA Fire");
        Play.Run("wait 0.02");
        // The rack starts with two child missiles. Each Fire takes one away, and both must end up
        // as Rocket(Clone) objects.
        Assert.Equal(1, rack.childCount);
        Play.Run("press AA Fire");
        Play.Run("wait 0.02");
        Assert.Equal(0, rack.childCount);
        Assert.Equal(2, Play.Count("Rocket(Clone)"));
    }

    [Fact]
    public void HudMarksATargetInViewAndPointsToOneOutOfView()
    {
        Play.Scene("mission5");
        Play.Run("press Weapon NextWeapon");
        Play.Run("wait 0.02");
        Assert.True(Host.Find("TarTo/Marker").activeSelf);
        Assert.False(Host.Find("TarTo/Pointer").activeSelf);
        // The distance text must read 3.2 with the target ahead. Turning the camera round 180,
        // after clearing its chase target, puts the target out of view, so the marker hides and
        // the pointer shows.
        Assert.Equal("3.2", Play.Get<UILabel>("TarTo/Dist").text);
        Play.Run("set MainCamera Camera2.target null");
        Play.Run("set MainCamera Transform.localEulerAngles 0,180,0");
        Play.Run("wait 0.02");
        Assert.False(Host.Find("TarTo/Marker").activeSelf);
        Assert.True(Host.Find("TarTo/Pointer").activeSelf);
        // With no target at all, neither the marker nor the pointer is shown.
        Play.Run("set TarTo TarTo.target null");
        Play.Run("wait 0.02");
        Assert.False(Host.Find("TarTo/Pointer").activeSelf);
    }

    [Fact]
    public void TargetIsDestroyedOnceWithItsWreckCarryingItsVelocity()
    {
        Play.Scene("mission3");
        var jet = Play.Get<Destructable>("EnemyJet");
        jet.ApplyDamage(60);
        // 60 damage is not enough to destroy the jet, and the next two hits together must bring
        // exactly one explosion, placed one unit above the jet.
        Assert.Equal(0, Play.Count("Explosion(Clone)"));
        Vector3 velocity = jet.GetComponent<Rigidbody>().velocity;
        jet.ApplyDamage(60);
        jet.ApplyDamage(60);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Assert.Equal(jet.transform.position + Vector3.up, Find("Explosion(Clone)").position);
        // The wreck must carry the velocity read before the jet was destroyed.
        Assert.Equal(velocity, Play.Get<Rigidbody>("Wreck(Clone)").velocity);
        Play.Run("wait 0.02");
        // The jet object itself lasts until the next frame.
        Assert.Null(GameObject.Find("EnemyJet"));
    }

    [Fact]
    public void EnemyJetChasesThePlayerBanksAndShoots()
    {
        Play.Scene("mission3");
        // The player is held still while the jet, 3000 ahead and facing sideways, has one second
        // to turn until Targetangle is under 45.
        Play.Run("set AirCraft Rigidbody.useGravity false");
        Play.Run("set AirCraft Rigidbody.velocity 0,0,0");
        Play.Run("set EnemyJet Transform.position 0,1000,3000");
        Play.Run("set EnemyJet Transform.localEulerAngles 0,90,0");
        Play.Run("wait 1");
        var jet = Play.Get<EnemyJet>("EnemyJet");
        Assert.True(jet.Targetangle < 45);
        // Placed 1800 away facing the player with a sideways velocity of 10, one frame with
        // CanShoot must fire the MG and one rocket, clear CanShoot and roll the fuselage to 330,
        // that is -30.
        Play.Run("set EnemyJet Transform.position 0,1000,1800");
        Play.Run("set EnemyJet Transform.localEulerAngles 0,180,0");
        Play.Run("set EnemyJet Rigidbody.velocity 10,0,0");
        Play.Run("set EnemyJet EnemyJet.CanShoot true");
        Play.Run("wait 0.02");
        Assert.True(Host.Find("EnemyJet/MG").activeSelf);
        Assert.Equal(1, Play.Count("Rocket(Clone)"));
        Assert.False(jet.CanShoot);
        Assert.Equal(330, Find("EnemyJet/Fuselage").localEulerAngles.z, 0);
        Play.Run("set EnemyJet EnemyJet.HaveRockets false");
        Play.Run("set EnemyJet EnemyJet.CanShoot true");
        Play.Run("wait 0.02");
        // Without rockets, shooting again adds no rocket.
        Assert.Equal(1, Play.Count("Rocket(Clone)"));
    }

    [Fact]
    public void EnemyJetPullsUpFromTerrainAndDiesOnContact()
    {
        Play.Scene("mission3");
        // At 300 high with the nose 30° down, one frame must set AvoidTer. Within a second,
        // forward.y must rise above -0.25, which is less than about 14.5° below level.
        Play.Run("set EnemyJet Transform.position 0,300,3000");
        Play.Run("set EnemyJet Transform.localEulerAngles 30,180,0");
        Play.Run("wait 0.02");
        Assert.True(Play.Get<EnemyJet>("EnemyJet").AvoidTer);
        Play.Run("wait 1");
        Assert.True(Find("EnemyJet").forward.y > -0.25f);
        // At 1 unit high, contact within two steps must destroy the jet and leave exactly one
        // wreck.
        Play.Run("set EnemyJet Transform.position 0,1,3000");
        Play.Run("wait 0.04");
        Assert.Null(GameObject.Find("EnemyJet"));
        Assert.Equal(1, Play.Count("Wreck(Clone)"));
    }

    [Fact]
    public void EnemyJetEscapesTo200To500AboveItself()
    {
        Play.Scene("mission3");
        var jet = Play.Get<EnemyJet>("EnemyJet");
        // GetRandomWithY is random, so it is sampled twenty times from the seed that Play.Scene
        // sets, and every toRot must lie 200 to 500 above the jet.
        for (int i = 0; i < 20; i++)
        {
            jet.GetRandomWithY();
            float above = Play.Field<Vector3>(jet, "toRot").y - jet.transform.position.y;
            Assert.InRange(above, 200, 500);
        }
    }
}
