using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static Instances, and the log is the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();
    readonly GameScene scene;

    public GameTests()
    {
        // Debug.Log writes to the console, so Count reads every sound and warning line from this
        // writer.
        Console.SetOut(log);
        scene = GameScene.Build();
        // This frame lets every Start run before the first tap.
        scene.Wait(0);
    }

    int Count(string text)
    {
        // Splitting on the text gives one part more than its count: "a-a" split on "a" gives 3
        // parts, so 2.
        return log.ToString().Split(text).Length - 1;
    }

    void Play(params string[] taps)
    {
        foreach (string tap in taps)
            Assert.True(scene.Tap(tap), tap);
    }

    SortedList<string, GameObject> Loops()
    {
        // The private dictionary is read by reflection. Its keys are names such as "action1Sound"
        // and "action2Sound".
        return (SortedList<string, GameObject>)typeof(SoundPlayer).GetField("loopObjectsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene.soundPlayer);
    }

    string Frame()
    {
        return scene.animation.GetComponent<UI2DSprite>().sprite2D.name;
    }

    [Fact]
    public void MenuSwitchesBothWaysWrapsAndOpensTheChosenLevel()
    {
        Assert.Equal("menu: item Blaster, background desert | sound button: sound-on", scene.Screen());
        Play("left");
        Assert.StartsWith("menu: item Car, background desert", scene.Screen());
        Play("right", "right", "bg-left");
        Assert.StartsWith("menu: item Siren, background city", scene.Screen());
        Play("bg-right", "bg-right");
        Assert.StartsWith("menu: item Siren, background city", scene.Screen());
        foreach (LevelItem switcher in new[] { scene.selectLevel.items, scene.selectLevel.backgrounds })
            Assert.Single(switcher.children, c => c.activeSelf);

        Play("play");
        Assert.False(scene.selectLevel.menuPanel.activeSelf);
        Assert.StartsWith("level: Siren on city, sprite siren,", scene.Screen());
        Assert.False(scene.Tap("left"));
    }

    [Fact]
    public void OneShotAction1PlaysOncePerActionTimer()
    {
        Play("play");
        scene.Wait(2);
        Play("1");
        // 0.7 s is 21 frames, still under the blaster's actionTimer of 1, so this tap plays
        // nothing.
        scene.Wait(0.7f);
        Play("1");
        Assert.Equal(1, Count("SoundPlayer plays laser"));
        // Clips built in code have length 0, so a one-shot stops on the frame after it starts.
        Assert.Equal(1, Count("SoundPlayer stops laser"));
        // 0.7 s, 0.4 s and the tap frames pass 1 s since the first tap, so it plays again.
        scene.Wait(0.4f);
        Play("1");
        Assert.Equal(2, Count("SoundPlayer plays laser"));
    }

    [Fact]
    public void LoopingAction1PlaysSoundAndFramesUntilTappedAgain()
    {
        Play("right", "play", "1");
        Assert.Equal(1, Count("LoopSoundObject_action1Sound plays siren"));
        // The siren runs at 4 frames a second: 0.3 s gives frame 1, 0.6 s frame 2, and 0.9 s wraps
        // to 0.
        scene.Wait(0.3f);
        Assert.Contains("frame siren-1,", scene.Screen());
        scene.Wait(0.3f);
        Assert.Equal("siren-2", Frame());
        scene.Wait(0.3f);
        Assert.Equal("siren-0", Frame());
        scene.Wait(0.3f);
        Play("1");
        Assert.Equal(1, Count("LoopSoundObject_action1Sound stops siren"));
        // Stopping shows the first frame again and holds it.
        Assert.Equal("siren-0", Frame());
        scene.Wait(0.5f);
        Assert.Equal("siren-0", Frame());
    }

    [Fact]
    public void Action2LoopsSoundWhileTheGroundScrollsAndWraps()
    {
        Play("play", "2");
        Assert.Equal(1, Count("LoopSoundObject_action2Sound plays hum"));
        scene.Wait(0.5f);
        // The hum level's ground moves by about 0.5 in 0.5 s.
        Assert.InRange(scene.ground.uvRect.y, 0.5f, 0.6f);
        scene.Wait(0.6f);
        // Past 1.1 s in all, y wraps back to just above 0.1.
        Assert.InRange(scene.ground.uvRect.y, 0.05f, 0.2f);
        Play("2");
        Assert.Equal(1, Count("LoopSoundObject_action2Sound stops hum"));
        float y = scene.ground.uvRect.y;
        scene.Wait(0.5f);
        Assert.Equal(y, scene.ground.uvRect.y);

        Play("back", "left", "play");
        Assert.Equal(1, Count("LoopSoundObject_action2Sound plays engine"));
        scene.Wait(0.5f);
        // The car scrolls at 0.5, so 0.5 s moves the ground about 0.25.
        Assert.InRange(scene.ground.uvRect.y, 0.2f, 0.3f);
    }

    [Fact]
    public void Action3SwitchesTheTorchAndThePicture()
    {
        Play("play", "3");
        Assert.Contains("android: android.hardware.Camera.open()\n", log.ToString());
        Assert.Contains("getParameters().setFlashMode(torch)", log.ToString());
        Assert.Contains("startPreview()", log.ToString());
        Assert.Contains("sprite blaster-lit,", scene.Screen());
        Play("3");
        Assert.Contains("getParameters().setFlashMode(off)", log.ToString());
        Assert.Contains("release()", log.ToString());
        Assert.Contains("sprite blaster,", scene.Screen());

        // Back switches the torch off, so the first tap after reopening lights it again.
        Play("3", "back", "play");
        Assert.Contains("sprite blaster,", scene.Screen());
        Play("3");
        Assert.Contains("sprite blaster-lit,", scene.Screen());
    }

    [Fact]
    public void BackTurnsAllOffAndShowsTheMenu()
    {
        Play("right", "play", "1", "2", "3");
        scene.Wait(0.5f);
        Play("back");
        Assert.Contains("setFlashMode(off)", log.ToString());
        // Back stops each loop once, with no second stop line.
        Assert.Equal(1, Count("stops siren"));
        Assert.Equal(1, Count("stops hum"));
        Assert.False(scene.items[1].gameObject.activeSelf);
        // Back resets the ground offset to 0.
        Assert.Equal(0, scene.ground.uvRect.y);
        Assert.Equal("siren-0", Frame());
        Assert.StartsWith("menu: item Siren,", scene.Screen());
    }

    [Fact]
    public void SoundButtonFlipsItsPictureAndMutesTheSources()
    {
        Play("sound");
        Assert.Equal("sound-off", scene.soundButton.normalSprite);
        Assert.All(scene.soundPlayer.sources, s => Assert.True(s.mute));
        Play("sound");
        Assert.Equal("sound-on", scene.soundButton.normalSprite);
        Assert.All(scene.soundPlayer.sources, s => Assert.False(s.mute));

        Play("right", "play", "1", "sound", "2");
        Assert.Equal(1, Count("LoopSoundObject_action2Sound plays hum (muted)"));
        // A loop started before muting is muted as well.
        Assert.True(Loops()["action1Sound"].audio.mute);

        // A listener volume of 0 at build time makes the button start as off.
        AudioListener.volume = 0;
        try
        {
            GameScene quiet = GameScene.Build();
            quiet.Wait(0);
            Assert.Equal("sound-off", quiet.soundButton.normalSprite);
        }
        finally
        {
            // This is restored because AudioListener.volume is static and the other tests expect
            // 1.
            AudioListener.volume = 1;
        }
    }

    [Fact]
    public void DelayedLoopPitchAndVolume()
    {
        SoundPlayer player = SoundPlayer.Instance;
        AudioClip hum = new AudioClip { name = "hum" };
        // The start is delayed 0.5 s: not playing at 0.3 s, playing at 0.6 s.
        player.PlayLoopSound(hum, 0.5f);
        scene.Wait(0.3f);
        Assert.False(player.loopSoundSource.isPlaying);
        scene.Wait(0.3f);
        Assert.True(player.loopSoundSource.isPlaying);
        // A stop during the delay cancels the pending start.
        player.StopLoopSound();
        player.PlayLoopSound(hum, 0.5f);
        scene.Wait(0.3f);
        player.StopLoopSound();
        scene.Wait(0.5f);
        Assert.False(player.loopSoundSource.isPlaying);

        Play("play", "2");
        AudioSource action2 = Loops()["action2Sound"].audio;
        // Pitch goes only to loopSoundSource, while volume also reaches the loop objects.
        player.SetLoopPitch(2);
        Assert.Equal(2, player.loopSoundSource.pitch);
        Assert.Equal(1, action2.pitch);
        player.SetLoopVolume(0.5f);
        Assert.Equal(0.5f, player.loopSoundSource.volume);
        Assert.Equal(0.5f, action2.volume);
    }

    [Fact]
    public void UnloopedAnimationHoldsItsLastFrameAndTakesANewList()
    {
        // Unlooped, the animation holds its last frame well past its 0.75 s run.
        scene.animation.loop = false;
        scene.animation.Play();
        scene.Wait(2);
        Assert.Equal("siren-2", Frame());
        // A new list shows its first sprite at once, with no frame run.
        scene.animation.SetSpriteList(new[] { new Sprite { name = "strobe-0" }, new Sprite { name = "strobe-1" } });
        Assert.Equal("strobe-0", Frame());
    }

    [Fact]
    public void MissingClipsWarnAndABusyOneShotDropsTheNext()
    {
        SoundPlayer player = SoundPlayer.Instance;
        // A null clip and an unknown name each warn and play nothing.
        player.PlaySound(null);
        player.PlayLoopSound(new AudioClip { name = "missing" }, 0, "missing");
        Assert.Contains("warning: Audioclip not attached to script", log.ToString());
        Assert.Contains("warning: Can't find audioclip with name : missing", log.ToString());
        Assert.Equal(0, Count(" plays "));

        AudioClip laser = new AudioClip { name = "laser" };
        player.PlaySound(laser);
        // A second shot 0.2 s after the first is dropped, and one 0.7 s after it plays.
        scene.Wait(0.2f);
        player.PlaySound(laser);
        Assert.Equal(1, Count("plays laser"));
        scene.Wait(0.5f);
        player.PlaySound(laser);
        Assert.Equal(2, Count("plays laser"));
    }
}
