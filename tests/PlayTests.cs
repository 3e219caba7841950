/*
 * Exercises wizard control, fireworks, pause and resume effects, and the single-player game's
 * state flow by stepping the engine host frame by frame. Wizard builds a view under its own Stage
 * object and hooks the wizard's Update to an UpdateHandler on that stage so frame stepping drives
 * it. It also records animation event names into an optional list. Ghosts counts root objects
 * named WIZARD; the dash step expects eight of them right after a double tap and none 0.3 seconds
 * later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class PlayTests : TestHost
{
    private static ControllableWizard Wizard(InputActionLayer layer, string controllerId, out GameObject view, List<string> events = null)
    {
        GameObject stage = new GameObject("Stage");
        view = ResourceManager.instance.InstantiateByName("WIZARD", Vector3.zero, stage);
        ControllableWizard wizard = new ControllableWizard(view, layer, controllerId);
        // Hooks the wizard's Update to the stage so each stepped frame updates it.
        stage.AddComponent<UpdateHandler>().update += wizard.Update;
        // events is optional, and the null-conditional call drops the names when no list is
        // passed.
        view.transform.Find("WizardObject/Wizard").GetComponent<AnimationEventHandler>().animationEvent += (string name) => events?.Add(name);
        return wizard;
    }

    private static int Ghosts()
    {
        return EngineHost.roots.Count(root => root.name == "WIZARD");
    }

    [Fact]
    public void WizardMovesNudgesOnceCastsAndDies()
    {
        Start();
        List<string> events = new List<string>();
        GameObject view;
        ControllableWizard wizard = Wizard(Singleton<InputActionManager>.instance.GetNewInputLayer(), "KEYBOARD", out view, events);
        Transform stage = view.transform.parent;
        EngineHost.Press(KeyCode.RightArrow);
        // Holding the key for two seconds lets the speed settle before one frame is measured. The
        // step divided by FRAME gives the speed, which is expected to be between 9.9 and 10 units
        // per second.
        Frames(2f);
        float x = view.transform.position.x;
        EngineHost.Step(FRAME);
        Assert.InRange((view.transform.position.x - x) / FRAME, 9.9f, 10f);
        // The x scale is -1 while facing right and 1 after moving left.
        Assert.Equal(-1f, view.transform.localScale.x);
        EngineHost.Release(KeyCode.RightArrow);
        Frames(2f);
        x = view.transform.position.x;
        Key(KeyCode.A);
        Key(KeyCode.A);
        // Two quick A taps nudge the wizard about three units left, with 0.05 of slack either way.
        Assert.InRange(view.transform.position.x, x - 3.05f, x - 2.95f);
        Assert.Equal(1f, view.transform.localScale.x);
        Assert.Equal(8, Ghosts());
        Frames(0.3f);
        Assert.Equal(0, Ghosts());
        Key(KeyCode.Space);
        Frames(0.3f);
        // The cast is recognised by the lightning object's End child under the stage and by a cast
        // sound whose name ends in a varying suffix.
        Assert.NotNull(stage.Find("WIZARD_LIGHTNING/End"));
        Assert.Contains(Sounds(), name => name.StartsWith("SFX_CAST_LIGHT_MAGIC_"));
        Key(KeyCode.LeftShift);
        Key(KeyCode.Tab);
        Key(KeyCode.X);
        Frames(1f);
        // The cast and the Shift, Tab and X actions are expected to report these names in this
        // order within a second.
        Assert.Equal(new[] { "SPELL_CAST_SELF", "LAUGH_HARD_END", "LAUGH_EVIL_END", "CHEER_END" }, events);
        wizard.Die();
        // Assert.False on a GameObject uses Unity's bool conversion, which is false once the
        // object has been destroyed.
        Assert.False(view);
        Assert.NotNull(stage.Find("DESTROY_WIZARD_PARTICLES"));
        Assert.Contains("SFX_WIZARD_LOSE", Sounds());
    }

    [Fact]
    public void OnlyConnectedWizardsOfAnotherControllerIdFollowTheInput()
    {
        Start();
        GameObject offline, local, peer, same;
        // This wizard is made before Connect and is expected not to follow any input.
        Wizard(new InputActionLayer(InputOverride.NONE), "2", out offline);
        NetworkHub.Connect();
        Wizard(Singleton<InputActionManager>.instance.GetNewInputLayer(), "KEYBOARD", out local);
        Wizard(new InputActionLayer(InputOverride.NONE), "2", out peer);
        Wizard(new InputActionLayer(InputOverride.NONE), "KEYBOARD", out same);
        Key(KeyCode.A);
        // Only local, which owns its layer, and peer, which has another id and was made while
        // connected, move by -3; same shares the KEYBOARD id and offline predates the connection.
        Assert.Equal(new[] { -3f, -3f, 0f, 0f }, new[] { local, peer, same, offline }.Select(view => view.transform.position.x));
    }

    [Fact]
    public void FireworkRisesBurstsAndCompletes()
    {
        GameObject container = new GameObject("Fireworks");
        Firework firework = new Firework(container);
        int completes = 0;
        firework.complete += (Firework done) => completes++;
        container.AddComponent<UpdateHandler>().update += firework.Update;
        Transform rocket = container.transform.GetChild(0);
        // The rocket may start on either side, and side turns x positive so the same ranges hold
        // for both.
        float side = rocket.position.x > 0f ? 1f : -1f;
        Assert.Equal(new Vector3(6f * side, -6f, 0f), rocket.position);
        Assert.StartsWith("SFX_BRICK_FALL_", Sounds().Single());
        Frames(1.1f);
        Assert.InRange(rocket.position.x * side, 4f, 8f);
        Assert.InRange(rocket.position.y, -3f, 4f);
        // By 1.1 seconds the rocket has burst: its particles have stopped, the firework sound has
        // played and the burst children are on, yet complete is raised only about a second later.
        Assert.False(rocket.GetComponent<ParticleSystem>().isPlaying);
        Assert.StartsWith("FIREWORK_", Sounds().Single());
        Assert.All(new[] { "FireWorksEndParticle01", "FireWorksEndParticle02", "Explosion", "Shockwave" }, name => Assert.True(rocket.Find(name).gameObject.activeSelf));
        Assert.Equal(0, completes);
        Frames(1f);
        Assert.Equal(1, completes);
    }

    [Fact]
    public void FireworkCompletesOnlyWhileUpdatedAndNeverAfterCleanup()
    {
        GameObject container = new GameObject("Fireworks");
        Firework idle = new Firework(container);
        Firework cleaned = new Firework(container);
        int completes = 0;
        idle.complete += (Firework done) => completes++;
        cleaned.complete += (Firework done) => completes++;
        container.AddComponent<UpdateHandler>().update += cleaned.Update;
        Frames(1.5f);
        // cleaned is stopped before it can complete and idle is never updated, so neither raises
        // complete and one child is expected to remain.
        cleaned.Cleanup();
        Frames(2f);
        Assert.Equal(0, completes);
        Assert.Equal(1, container.transform.childCount);
    }

    [Fact]
    public void PauseAndResumeEffectsDriveTheInjectedControllerAndClonesAreNotInjected()
    {
        SinglePlayerLocalGameController game = new SinglePlayerLocalGameController("GAME");
        PauseGamePlayControllerEffect pause = new PauseGamePlayControllerEffect();
        ResumeGamePlayControllerEffect resume = new ResumeGamePlayControllerEffect();
        // Before injection the pause effect finishes at once and leaves the time scale at 1.
        pause.Start();
        Assert.True(pause.finished);
        Assert.Equal(1f, Time.timeScale);
        InjectionUtil.Inject(game, pause);
        InjectionUtil.Inject(game, resume);
        // A clone taken after injection is expected not to carry the injected controller, so it
        // also finishes without pausing.
        AbstractEffect clone = pause.Clone();
        clone.Start();
        Assert.True(clone.finished);
        Assert.Equal(1f, Time.timeScale);
        pause.Start();
        Frames(1f);
        Assert.True(pause.finished);
        // Time.time staying at 0 over a second shows the game is paused; after resume it advances
        // by about one second, checked to three decimals.
        Assert.Equal(0f, Time.time);
        resume.Start();
        Frames(1f);
        Assert.True(resume.finished);
        Assert.Equal(1f, Time.time, 3);
    }

    [Fact]
    public void SinglePlayerGameFinishesWhenBaskingEnds()
    {
        SinglePlayerLocalGameController game = new SinglePlayerLocalGameController("GAME");
        int finishes = 0;
        game.gameFinished += () => finishes++;
        game.Init();
        SinglePlayerBaskController bask = (SinglePlayerBaskController)game.GetStateController("BASK");
        // The default bask controller highlights only the winner and waits for continue; finishing
        // it finishes the game and raises gameFinished once.
        Assert.True(bask.highlightWinner && !bask.highlightLosers && bask.waitForContinue);
        bask.Finish();
        Assert.True(game.finished);
        Assert.Equal(1, finishes);
    }

    [Fact]
    public void GivenBaskControllerIsKeptAndCleanupUnhooksTheOwnOne()
    {
        SinglePlayerBaskController given = new SinglePlayerBaskController(false, false, false);
        SinglePlayerLocalGameController custom = new SinglePlayerLocalGameController("GAME");
        custom.customStateControllers = new Dictionary<string, object> { { "BASK", given } };
        custom.Init();
        // A controller passed in through customStateControllers is used as is rather than
        // replaced.
        Assert.Same(given, custom.GetStateController("BASK"));
        given.Finish();
        SinglePlayerLocalGameController cleaned = new SinglePlayerLocalGameController("GAME");
        cleaned.Init();
        SinglePlayerBaskController own = (SinglePlayerBaskController)cleaned.GetStateController("BASK");
        cleaned.Cleanup();
        own.Finish();
        // Neither finishing the given controller nor finishing the game's own controller after
        // Cleanup finishes either game.
        Assert.False(custom.finished || cleaned.finished);
    }
}
