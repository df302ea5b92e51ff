using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh and plays it through the example's scenes and typed commands.
public class GameTests
{
    readonly Game game = new Game();

    static T One<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

    static Ducky[] Ducks<T>(int layer) where T : Ducky => Object.FindObjectsOfType<T>().Where(d => d.gameObject.layer == layer).ToArray<Ducky>();

    string Do(params string[] commands)
    {
        var screen = "";
        foreach (var command in commands) screen = game.Do(command);
        return screen;
    }

    [Fact]
    public void PlayOpensTheGameAndQuitEndsTheProgram()
    {
        Assert.StartsWith("scene 1", Do("play"));
        new Game();
        Do("quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void MatchStartsWithFullBasesAndEarnsIncome()
    {
        Do("play");
        var manager = One<GameManager>();
        Assert.Equal((1000, 1000, 500), (manager.GetPlayerBaseHP(), manager.GetEnemyBaseHP(), manager.GetWallet()));
        Assert.Contains("Wallet: $501", Do("wait 1"));
        Assert.Contains("Wallet: $503", Do("wait 1"));
    }

    [Fact]
    public void SpawnButtonAndKeyQBuyDucksAtThePlayerBase()
    {
        Assert.Contains("Wallet: $450", Do("play", "spawn 1"));
        Assert.Equal(12, Ducks<Pink>(7).Single().transform.position.x, 1);
        Assert.Contains("Wallet: $400", Do("key Q"));
        Assert.Equal(2, Ducks<Pink>(7).Length);
    }

    [Fact]
    public void DuckTooDearForTheWalletIsNeitherSpawnedNorCharged()
    {
        Assert.Contains("Wallet: $500", Do("play", "spawn 8"));
        Assert.Empty(Ducks<Skater>(7));
    }

    [Fact]
    public void ClickedButtonIsHiddenUntilTheCooldownReadFromThePrefab()
    {
        Assert.Contains("Button2 hidden", Do("play", "spawn 2"));
        Assert.Contains("Button2 green", Do("wait 0.01"));
    }

    [Fact]
    public void ButtonOutsideOneToFourSpawnsButHidesNoButton()
    {
        var screen = Do("play", "spawn 5");
        Assert.Single(Ducks<Sailor>(7));
        Assert.Contains("Button1 green, Button2 green, Button3 green, Button4 green", screen);
    }

    [Fact]
    public void ButtonsTurnGreenWhenAffordableAndGrayWhenNotEveryTwoSeconds()
    {
        Do("play");
        var manager = One<GameManager>();
        manager.SetWallet(0);
        Assert.Contains("Button1 green", Do("wait 1.9"));
        Assert.Contains("Button1 gray, Button2 gray, Button3 gray, Button4 gray", Do("wait 0.1"));
        manager.SetWallet(One<SpawnManager>().duckValue_2);
        One<WalletCounterScript>().updateButtonColours();
        Assert.Contains("Button1 green, Button2 green, Button3 gray, Button4 gray", game.Screen());
    }

    [Fact]
    public void DucksMarchFightSinkAndOnlyEnemiesPayTheirReward()
    {
        Do("play", "spawn 1", "wait 4");
        Assert.InRange(One<GameManager>().GetEnemyBaseHP(), 940, 970);
        var stop = Ducks<Pink>(7).Single().transform.position.x;
        Assert.InRange(stop, -10.6, -10.3);
        Do("wait 0.5");
        Assert.Equal(stop, Ducks<Pink>(7).Single().transform.position.x);
        var wallet = One<GameManager>().GetWallet();
        Do("wait 3.5");
        Assert.Empty(Ducks<Pink>(7));
        Assert.InRange(One<GameManager>().GetWallet() - wallet, 0, 8);
        wallet = One<GameManager>().GetWallet();
        Do("spawn 3", "wait 7");
        Assert.InRange(One<GameManager>().GetWallet() - wallet + 150 - 200, 0, 15);
    }

    [Fact]
    public void WhatLeavesTheFieldIsDestroyed()
    {
        Do("play", "spawn 1", "wait 0.01");
        Ducks<Pink>(7).Single().transform.position = new Vector3(0, 20, 0);
        Do("wait 0.02");
        Assert.Empty(Ducks<Pink>(7));
    }

    [Fact]
    public void BaseLabelsRefreshOnEachHitAndEveryTwoSeconds()
    {
        Do("play");
        One<GameManager>().SetPlayerBaseHP(950);
        Assert.Contains("Player HP Label: HP: 950", Do("wait 2"));
        var screen = Do("spawn 1", "wait 3.3");
        Assert.Contains("Enemy HP Label: HP: " + One<GameManager>().GetEnemyBaseHP(), screen);
        Assert.DoesNotContain("Enemy HP Label: HP: 1000", screen);
    }

    [Fact]
    public void EnemyWavesAndTheBurstAtNineHundredFireOnce()
    {
        Assert.Contains("enemy ducks: Pink x1", Do("play", "wait 5"));
        Assert.Contains("enemy ducks: Pink x1, TopHat x1", Do("wait 5"));
        One<GameManager>().SetEnemyBaseHP(900);
        Assert.Contains("Wave: 2 - 1", Do("wait 0.01"));
        Assert.Equal(8, Ducks<Doctor>(6).Length);
        One<GameManager>().SetEnemyBaseHP(500);
        Do("wait 0.01");
        Assert.Equal(8, Ducks<Doctor>(6).Length);
    }

    [Fact]
    public void WinResetsBothBasesAndRemovesEveryDuck()
    {
        Do("play", "spawn 1", "spawn 3", "spawn 4", "wait 2");
        var manager = One<GameManager>();
        manager.SetEnemyBaseHP(0);
        manager.SetPlayerBaseHP(600);
        var screen = Do("wait 0.01");
        Assert.Equal((1000, 1000), (manager.GetPlayerBaseHP(), manager.GetEnemyBaseHP()));
        Assert.Contains("player ducks: none\nenemy ducks: none", screen.Replace("\r", ""));
        Assert.NotNull(GameObject.Find("Player Base"));
        Assert.NotNull(GameObject.Find("Enemy Base"));
    }

    [Fact]
    public void LosingOpensTheLoseScreenWhoseRestartReturnsToTheMenu()
    {
        Assert.StartsWith("scene 2", Do("play", "wait 60"));
        Assert.StartsWith("scene 0", Do("restart"));
    }

    [Fact]
    public void LossIsCheckedBeforeTheWin()
    {
        Do("play");
        One<GameManager>().SetPlayerBaseHP(0);
        One<GameManager>().SetEnemyBaseHP(0);
        Assert.StartsWith("scene 2", Do("wait 0.01"));
    }

    [Fact]
    public void ClickSwapsColourTurnsTheCameraAndTheObjectDrifts()
    {
        var rotation = One<cameraya>().camera.rotation;
        var height = GameObject.Find("Left Duck").transform.position.y;
        Assert.Contains("Left Duck: red", Do("click Left Duck"));
        Do("wait 2");
        Assert.NotEqual(rotation, One<cameraya>().camera.rotation);
        Assert.True(GameObject.Find("Left Duck").transform.position.y > height);
        Assert.Contains("Left Duck: white", Do("click Left Duck"));
    }

    [Fact]
    public void StickBindingThroughTheCompositeIsScaled()
    {
        Assert.Equal("(1, 0)", Do("stick 1 0 0.5 2"));
    }
}
