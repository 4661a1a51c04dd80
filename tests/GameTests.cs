/*
 * xUnit tests that play the game through MissileBase's Start, Go, Type and Run or single
 * Host.Frame calls, and check which objects are active, the screen text, animator floats, the
 * decoder's weight and the static attack flags. Each test begins a fresh scene through Start,
 * either directly or through WarmUp or RoundWith, and small helpers read the shown code, the
 * weight and the floats by object name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MissileBase;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static string Code()
    {
        return Find("Code").GetComponent<Text>().text;
    }

    static float Weight()
    {
        return Find("InputField").GetComponent<CodeDecoder2>().currentWeight;
    }

    static float Float(string obj, string name)
    {
        return Find(obj).GetComponent<Animator>().GetFloat(name);
    }

    /// <summary>
    /// The cap of 2000 frames, 40 s of play, ends a wait that never comes true, so the asserts
    /// after it fail instead of the test hanging.
    /// </summary>
    static void RunWhile(System.Func<bool> condition)
    {
        for (int i = 0; i < 2000 && condition(); i++)
        {
            Host.Frame();
        }
    }

    // Starts the game, skips the intro and does the home row, so that the first code shows.
    static void WarmUp()
    {
        Start();
        Go("[Skip]");
        Go("asdfjkl;");
    }

    // Warms up, then answers rounds until the wanted attack is on.
    static void RoundWith(System.Func<bool> attack)
    {
        // Each Go(Code()) answers the shown code and plays on for a second; the loop stops once
        // the wanted attack is on, after at most 100 rounds.
        WarmUp();
        for (int i = 0; i < 100 && !attack(); i++)
        {
            Go(Code());
        }
        Assert.True(attack());
    }

    static void AssertIntroEnded()
    {
        Assert.False(Find("Title").activeSelf);
        Assert.False(Find("ScrollingText").activeSelf);
        Assert.False(Find("Skip").activeSelf);
        Assert.True(Find("Score").activeSelf);
        Assert.True(Find("Hands").activeSelf);
    }

    [Fact]
    public void IntroHidesTheTitleThenEnds()
    {
        Start();
        // 4 s is past the title's 3 s set in Build, and 9 s in all is past the scrolling text's 8
        // s.
        Run(4f);
        Assert.False(Find("Title").activeSelf);
        Assert.True(Find("ScrollingText").activeSelf);
        Assert.False(Find("Score").activeSelf);
        Run(5f);
        AssertIntroEnded();
    }

    [Theory]
    [InlineData(0f, true)]
    [InlineData(4f, true)]
    [InlineData(0f, false)]
    [InlineData(4f, false)]
    public void SkipEndsWhateverIsLeftOfTheIntro(float wait, bool text)
    {
        Start();
        Run(wait);
        Find("ScrollingText").SetActive(text);
        Go("[Skip]");
        AssertIntroEnded();
    }

    [Fact]
    public void AllEightHomeKeysShowTheFieldAndSevenDoNot()
    {
        Start();
        Go("[Skip]");
        Go("asdfjkl");
        // Each of the seven pressed keys is greyed; the field stays hidden until ';' completes the
        // row, which also hides the hands.
        Assert.Contains("Hands _ _ _ _ _ _ _ ;", Screen());
        Assert.False(Find("InputField").activeSelf);
        Go(";");
        Assert.True(Find("InputField").activeSelf);
        Assert.False(Find("Hands").activeSelf);
    }

    [Fact]
    public void ClockShowsWholeSecondsSinceTheScoreShowed()
    {
        Start();
        Run(2f);
        Go("[Skip]");
        // Go's own second after the click plus 1.5 s makes about 2.5 s since the score showed, so
        // it reads "2"; the 2 s before Skip do not count.
        Run(1.5f);
        Assert.Contains("Score \"2\"", Screen());
        Run(1f);
        Assert.Contains("Score \"3\"", Screen());
    }

    [Fact]
    public void RestartPlaysTheIntroAgainWithTheClockFromZero()
    {
        Start();
        Go("[Skip]");
        Run(2f);
        Go("[Restart]");
        Assert.True(Find("Title").activeSelf);
        Assert.False(Find("Score").activeSelf);
        Go("[Skip]");
        // The clock had run about 3 s before Restart, so "0" after the new Skip shows that it
        // began again.
        Assert.Contains("Score \"0\"", Screen());
    }

    [Fact]
    public void RightCodeStopsTheAttackAndANewRoundFollows()
    {
        WarmUp();
        // A code is 4 to 7 home-row characters, each a key that Type can press, and exactly one of
        // the two attacks is on.
        Assert.Matches("^[asdfjkl;]{4,7}$", Code());
        Assert.True(ufoAttack.ufoIsAttacking ^ LauchMissle.Launch);
        float before = Float("Danger", "Blend");
        Run(4f);
        Assert.Equal(before + 0.4f, Float("Danger", "Blend"), 0.01f);
        Type(Code());
        Assert.False(ufoAttack.ufoIsAttacking || LauchMissle.Launch);
        Run(1f);
        Assert.True(Weight() < 0.2f);
        Assert.Matches("^[asdfjkl;]{4,7}$", Code());
        Assert.True(ufoAttack.ufoIsAttacking ^ LauchMissle.Launch);
    }

    [Fact]
    public void WrongOrEmptyAnswerOnlyClearsTheField()
    {
        WarmUp();
        string code = Code();
        bool ufo = ufoAttack.ufoIsAttacking;
        float before = Weight();
        Go("x");
        Find("InputField").GetComponent<CodeDecoder2>().CheckDecoder();
        Assert.Equal("", Find("InputField").GetComponent<InputField>().text);
        Assert.Equal(code, Code());
        Assert.Equal(ufo, ufoAttack.ufoIsAttacking);
        Assert.NotEqual(ufo, LauchMissle.Launch);
        // The meter kept rising through Go's second, so a wrong answer does not reset it.
        Assert.True(Weight() > before);
    }

    [Fact]
    public void FullMeterLocksTheFieldShowsTheBlastAndReloadsOnce()
    {
        WarmUp();
        string code = Code();
        RunWhile(() => Weight() < 1f);
        Host.Frame();
        Go(code);
        Assert.Equal("", Find("InputField").GetComponent<InputField>().text);
        // Once the meter is full the field is disabled, so typing the right code enters nothing
        // and the code stays.
        Assert.Contains("InputField [] locked", Screen());
        Assert.Equal(code, Code());
        RunWhile(() => Weight() <= 1.25f);
        Host.Frame();
        Assert.True(Find("Explosion").activeSelf);
        // The reload comes between 2.5 s and 2.7 s after the blast shows, when Title is made
        // again.
        Run(2.5f);
        Assert.False(Find("Title").activeSelf);
        Run(0.2f);
        GameObject title = Find("Title");
        Assert.True(title.activeSelf);
        Run(1f);
        // A second later the same Title still exists, so the scene loaded only once; another load
        // would have destroyed it.
        Assert.True(title);
        Assert.True(title.activeSelf);
    }

    [Fact]
    public void UfoTravelFollowsTheMeterAndTheTurretShootsItWhenStopped()
    {
        RoundWith(() => ufoAttack.ufoIsAttacking);
        Run(2f);
        Assert.Equal(Float("Danger", "Blend"), Float("UFO", "travel"));
        Vector3 toUfo = Find("UFO").transform.position - Find("Turret").transform.position;
        Assert.Equal(0f, (Find("Turret").transform.forward - toUfo * (1f / toUfo.magnitude)).magnitude, 3);
        Type(Code());
        Host.Frame();
        // On the frame after the answer the laser runs from the muzzle to the UFO, where the
        // explosion copy appears; a frame later its far end is back at zero.
        LineRenderer lazer = Find("Turret").GetComponent<LineRenderer>();
        Assert.Equal(Find("Muzzle").transform.position, lazer.GetPosition(0));
        Assert.Equal(Find("UFO").transform.position, lazer.GetPosition(1));
        Assert.Equal(Find("UFO").transform.position, Find("UfoExplosion(Clone)").transform.position);
        Host.Frame();
        Assert.Equal(Vector3.zero, lazer.GetPosition(1));
        Run(1.9f);
        Assert.NotNull(Find("UfoExplosion(Clone)"));
        Run(0.1f);
        Assert.Null(Find("UfoExplosion(Clone)"));
    }

    [Fact]
    public void UfoBeamShowsOnlyBetween1Point2And1Point3()
    {
        RoundWith(() => ufoAttack.ufoIsAttacking);
        LineRenderer beam = Find("UFO").GetComponent<LineRenderer>();
        while (Weight() < 1.35f)
        {
            Host.Frame();
            // The beam is on exactly while the meter is above 1.2 and at most 1.3, and it ends on
            // the silo.
            Assert.Equal(Weight() > 1.2f && Weight() <= 1.3f, beam.enabled);
        }
        Assert.Equal(new Vector3(25f, 3f, 27f), beam.GetPosition(1));
    }

    [Fact]
    public void SiloFollowsTheMeterFiresInTheWindowAndShutsWhenStopped()
    {
        RoundWith(() => LauchMissle.Launch);
        while (Weight() < 0.97f)
        {
            Host.Frame();
            // While the silo attacks, Open and Launch equal the meter on every frame, and the
            // missile and smoke show only above 0.93.
            Assert.Equal(Weight(), Float("Silo", "Open"));
            Assert.Equal(Weight(), Float("Silo", "Launch"));
            Assert.Equal(Weight() > 0.93f, Find("Missile").activeSelf);
            Assert.Equal(Weight() > 0.93f, Find("Smoke").activeSelf);
        }
        // An answer inside the window hides the missile and smoke on the next frame and starts
        // closing the silo.
        Type(Code());
        float open = Float("Silo", "Open");
        Host.Frame();
        Assert.False(Find("Missile").activeSelf);
        Assert.False(Find("Smoke").activeSelf);
        Assert.True(Float("Silo", "Open") < open);
        Assert.True(Float("Silo", "Launch") < open);
    }

    [Fact]
    public void MissileSparesBoundaryAndPlayerAndIsDestroyedByTheUfo()
    {
        RoundWith(() => LauchMissle.Launch);
        // A Boundary-tagged collider is placed where the missile starts, next to the Player-tagged
        // silo, and the missile must survive both.
        GameObject boundary = new GameObject("Boundary");
        boundary.tag = "Boundary";
        boundary.transform.position = Find("Silo").transform.position;
        boundary.AddComponent<Collider>();
        GameObject missile = Find("Missile");
        RunWhile(() => !missile.activeSelf);
        Vector3 start = missile.transform.position;
        Run(0.5f);
        Assert.True(missile);
        Assert.True((Find("UFO").transform.position - missile.transform.position).magnitude < (Find("UFO").transform.position - start).magnitude);
        // Runs until the missile is gone or the scene reloads; the missile must be destroyed with
        // no reload.
        RunWhile(() => missile && !Find("Title").activeSelf);
        Assert.False(missile);
        Assert.False(Find("Title").activeSelf);
    }

    [Fact]
    public void MissileTurnsTowardTheTargetInTheHorizontalPlane()
    {
        RoundWith(() => LauchMissle.Launch);
        GameObject missile = Find("Missile");
        RunWhile(() => !missile.activeSelf);
        float before = missile.transform.forward.x;
        // With the UFO moved to the +x side and higher, the nose turns toward +x while forward
        // keeps y at zero.
        Find("UFO").transform.position = new Vector3(45f, 10f, 27f);
        Run(1f);
        Assert.True(missile.transform.forward.x > before + 0.5f);
        Assert.Equal(0f, missile.transform.forward.y, 3);
    }
}
