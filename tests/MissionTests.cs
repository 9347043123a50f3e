/*
 * Plays missions to their end and checks stage counters, times in the win window, the order of
 * flight school hints, and each mission's loadout and stage messages. PlayMission3 reloads with a
 * plain scene command rather than Play.Scene, so PlayerPrefs, including the saved best time, carry
 * over from one of its runs to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    static string Message => Play.Get<UILabel>("MessageBox/Box").text;

    /// <summary>
    /// Waits the given seconds, gives each of the three mission3 targets 100000 damage, and waits
    /// 0.1 s for the win window to appear.
    /// </summary>
    static void PlayMission3(float seconds)
    {
        Play.Run("scene mission3");
        Play.Run("wait " + seconds);
        foreach (string target in new[] { "Ground1", "Ground2", "EnemyJet" }) Play.Get<Destructable>(target).ApplyDamage(100000);
        Play.Run("wait 0.1");
    }

    [Fact]
    public void StagesEndInTheWinWindowThatKeepsTheBestTime()
    {
        Play.Scene("mission3");
        Assert.Equal(0, Play.Get<MissionManager>("MISSIONManger").currMisInt);
        // A 5 s run must show NowTime 00:05, save 5 under Mission3time and enable BestTime as a
        // new record.
        PlayMission3(5);
        Assert.Equal(3, Play.Get<MissionManager>("MISSIONManger").currMisInt);
        Assert.True(Host.Find("Win").activeSelf);
        Assert.Equal("00:05", Play.Get<UILabel>("Win/NowTime").text);
        Assert.True(Play.Get<UILabel>("Win/BestTime").enabled);
        Assert.Equal(5, PlayerPrefs.GetInt("Mission3time"));
        // A slower 7 s run keeps 00:05 as the best time and disables its label. A faster 3 s run
        // then replaces the best time and enables the label again.
        PlayMission3(7);
        Assert.Equal("00:07", Play.Get<UILabel>("Win/NowTime").text);
        Assert.Equal("00:05", Play.Get<UILabel>("Win/BestTime").text);
        Assert.False(Play.Get<UILabel>("Win/BestTime").enabled);
        PlayMission3(3);
        Assert.Equal("00:03", Play.Get<UILabel>("Win/BestTime").text);
        Assert.True(Play.Get<UILabel>("Win/BestTime").enabled);
    }

    [Fact]
    public void MissionTimeShowsAsMinutesAndSeconds()
    {
        // Seconds become zero-padded minutes and seconds: 125 is 2 min 5 s, giving 02:05. 6000 is
        // 100 minutes, so the minutes are not capped at two digits.
        Assert.Equal("00:45", SetTimeWin.totheString(45));
        Assert.Equal("02:05", SetTimeWin.totheString(125));
        Assert.Equal("100:00", SetTimeWin.totheString(6000));
    }

    [Fact]
    public void FlightSchoolHintsComeInOrderEachOnce()
    {
        Play.Scene("mission1");
        // PhysicsSet is expected after about 3 s and ControlsSet after physok. The message box
        // stays hidden until FlySchool11, which comes 4 s after Controk.
        Play.Run("wait 3.1");
        Assert.True(Host.Find("PhysicsSet").activeSelf);
        Play.Run("press MISSIONManger physok");
        Assert.True(Host.Find("ControlsSet").activeSelf);
        Play.Run("wait 4.1");
        Assert.False(Host.Find("MessageBox/Box").activeSelf);
        Play.Run("press MISSIONManger Controk");
        Play.Run("wait 4.1");
        Assert.Equal("FlySchool11", Message);
        // Each pair is a command and the hint it must bring 6.1 s later: zooming the field of view
        // in, zooming it out, turning the camera, switching it off, and moving the aircraft 5200
        // to the side.
        string[] steps =
        {
            "set MouseCamera Camera.fieldOfView 20", "FlySchool12",
            "set MouseCamera Camera.fieldOfView 61", "FlySchool13",
            "set MouseCamera Transform.localEulerAngles 0,150,0", "FlySchool15",
            "set MouseCamera Camera.enabled false", "FlySchool16",
            "set AirCraft Transform.position 5200,1000,0", "FlySchool18",
        };
        for (int i = 0; i < steps.Length; i += 2)
        {
            Play.Run(steps[i]);
            Play.Run("wait 6.1");
            Assert.Equal(steps[i + 1], Message);
        }
        // Sets z to 1990, 3990 and 5990, 0.1 s apart. The first value is the one that passes
        // Checkpoint1 in EffectsTests, and together they must take currMisInt to 3.
        for (int z = 1990; z < 6000; z += 2000)
        {
            Play.Run("set AirCraft Transform.position 0,1000," + z);
            Play.Run("wait 0.1");
        }
        Play.Run("wait 2");
        Assert.Equal(3, Play.Get<MissionManager>("MISSIONManger").currMisInt);
        Assert.Equal("FlySchool19", Message);
        Play.Run("wait 2");
        Assert.Equal("FlySchool20", Message);
    }

    [Theory]
    [InlineData("mission3", 2, "FlySchool30")]
    [InlineData("mission5", 1, "FlySchool50", "Pylon2/AT", "Pylon3/ATbig")]
    [InlineData("mission6", 1, "FlySchool60", "Pylon2/NAR", "Pylon3/Bomb")]
    public void MissionsCarryTheirLoadoutAndTalkAtTheirStage(string mission, int stage, string message, params string[] loadout)
    {
        Play.Scene(mission);
        Transform weapon = Host.Find("AirCraft/Weapon").transform;
        // Collects "pylon/weapon" for every active child of each pylon under AirCraft/Weapon, in
        // child order. mission3 passes no loadout, so it must carry nothing.
        string[] carried = Enumerable.Range(0, weapon.childCount).Select(weapon.GetChild).SelectMany(pylon =>
            Enumerable.Range(0, pylon.childCount).Select(pylon.GetChild).Where(w => w.gameObject.activeSelf).Select(w => pylon.name + "/" + w.name)).ToArray();
        Assert.Equal(loadout, carried);
        // Destroys Ground1 up to Ground{stage} in turn, so mission3 needs two targets down before
        // FlySchool30 shows.
        for (int i = 1; i <= stage; i++) Play.Get<Destructable>("Ground" + i).ApplyDamage(1000);
        Play.Run("wait 0.1");
        Assert.Equal(message, Message);
    }
}
