/*
 * Checks that the setup factories pass their constructor values into what they create: game modes,
 * match flow controllers, spell pickers, spell container spawners, world curse spawners and
 * scenery. Randomised factories are sampled fifty times, and each result marks a slot in a small
 * bool array indexed from the lowest expected value. That shows both possible values appear and
 * the upper bound never does.
 */
using System;
using UnityEngine;
using Xunit;

public class SetupTests : TestHost
{
    [Fact]
    public void GameModesCarryTheFactoryValues()
    {
        RaceGameModeFactory factory = new RaceGameModeFactory(40, 30, 0.5f);

        RaceGameMode mode = (RaceGameMode)factory.CreateGameMode();

        // The three constructor arguments map in order to target height, decrease delay and
        // decrease speed.
        Assert.Equal(new float[] { 40, 30, 0.5f }, new float[] { mode.targetHeight, mode.targetHeightDecreaseDelay, mode.targetHeightDecreaseSpeed });
        Assert.Equal("MUSIC_RACE", factory.musicAudio[0].audioName);
        Assert.Equal(typeof(RaceBackground), factory.backgroundFactory.types[0]);
    }

    [Fact]
    public void PuzzleRollsANewHeightBelowTheMaximumEachCall()
    {
        PuzzleGameModeFactory factory = new PuzzleGameModeFactory(10, 12);
        bool[] seen = new bool[3];
        for (int i = 0; i < 50; i++)
        {
            float height = ((PuzzleGameMode)factory.CreateGameMode()).targetHeight;
            // Heights are expected to be an integer plus 0.2. Subtracting 0.2 and rounding gives
            // 10 or 11, which is shifted by 10 into seen; 12 never appears, so the upper bound is
            // exclusive.
            seen[Mathf.RoundToInt(height - 0.2f) - 10] = true;
        }

        Assert.Equal(new bool[] { true, true, false }, seen);
        // With both bounds at 12 the only possible result is 12.2, so equal bounds still produce a
        // height.
        Assert.Equal(12.2f, ((PuzzleGameMode)new PuzzleGameModeFactory(12, 12).CreateGameMode()).targetHeight);
    }

    [Fact]
    public void MatchFlowControllersFollowTheGameType()
    {
        SingleMatchFlowFactory single = new SingleMatchFlowFactory();
        CupMatchFlowController cup = (CupMatchFlowController)new CupMatchFlowControllerFactory("RACE").CreateController("MULTIPLAYER_ONLINE");

        Assert.IsType<SingleLocalMatchFlowController>(single.CreateController("MULTIPLAYER_LOCAL"));
        // MULTIPLAYER_LOCAL gets the local controller, and a null game type gets the online one.
        Assert.IsType<SingleOnlineMatchFlowController>(single.CreateController(null));
        // The cup controller keeps the type given to its factory and the game type given to
        // CreateController, and it has a target score of 3.
        Assert.Equal(new object[] { "RACE", 3, "MULTIPLAYER_ONLINE" }, new object[] { cup.type, cup.targetScore, cup.gameType });
    }

    [Fact]
    public void RubberBandingBuildsOneRulePerFactoryInOrder()
    {
        GameModel model = new GameModel();
        SpellSet first = new SpellSet("IVY");
        SpellSet second = new SpellSet("SLOW");
        RubberBandingSpellPickerFactory factory = new RubberBandingSpellPickerFactory(new SpellSetRuleFactory[]
        {
            new SpellSetRuleFactory(new AbstractConditionFactory(), first),
            new SpellSetRuleFactory(null, second)
        });

        // Each rule pairs its factory's spell set with a condition built for the passed model, and
        // a null condition factory gives a null condition.
        RubberBandingSpellPicker picker = (RubberBandingSpellPicker)factory.CreateSpellPicker(model);

        Assert.Same(first, picker.rules[0].spellSet);
        Assert.Same(model, picker.rules[0].condition.gameModel);
        Assert.Same(second, picker.rules[1].spellSet);
        Assert.Null(picker.rules[1].condition);
    }

    [Fact]
    public void OnlyNullSpellsFallBackToTheDefaults()
    {
        GameModel model = new GameModel();
        string[] none = new string[0];

        Assert.Equal(InstantSpellPickerFactory.DEFAULT_SPELLS, ((InstantSpellPicker)new InstantSpellPickerFactory().CreateSpellPicker(model)).spells);
        Assert.Equal(InvisibleSpellPickerFactory.DEFAULT_SPELLS, ((InvisibleSpellPicker)new InvisibleSpellPickerFactory(null).CreateSpellPicker(model)).spells);
        // An empty array is kept by reference rather than replaced with the defaults, and the
        // ordered picker keeps null because it has no defaults.
        Assert.Same(none, ((InstantSpellPicker)new InstantSpellPickerFactory(none).CreateSpellPicker(model)).spells);
        Assert.Same(none, ((InvisibleSpellPicker)new InvisibleSpellPickerFactory(none).CreateSpellPicker(model)).spells);
        Assert.Null(((OrderedSpellPicker)new OrderedSpellPickerFactory(null).CreateSpellPicker(model)).spells);
    }

    [Fact]
    public void SpawnersScaleWithPlayersBeyondTwo()
    {
        DataModelFloat height = new DataModelFloat(30);
        MoveDownSpellContainerSpawner spawner = (MoveDownSpellContainerSpawner)new MoveDownSpellContainerSpawnerFactory(0.25f).CreateSpellContainerSpawner(new TowerHeightModel(), 4, height);
        TargetHeightSpellContainerSpawner target = (TargetHeightSpellContainerSpawner)new TargetHeightSpellContainerSpawnerFactory().CreateSpellContainerSpawner(new TowerHeightModel(), 4, height);

        // For four players the base spawner's offset is 13.5; the move-down spawner also has 13.5
        // and a delay of 27, while the target-height spawner has no offset and keeps the same
        // height object.
        Assert.Equal(13.5f, new SpellContainerSpawnerFactory().CreateSpellContainerSpawner(null, 4, null).offset);
        Assert.Equal(new float[] { 13.5f, 27 }, new float[] { spawner.offset, spawner.moveDownDelay });
        Assert.Equal(0, target.offset);
        Assert.Same(height, target.targetHeight);
    }

    [Fact]
    public void ResetRollsTheSeedTheSpawnersGet()
    {
        WorldCurseWaveDifficultyLevel[] levels = { new WorldCurseWaveDifficultyLevel(3, "MIST") };
        WorldCurseSpawnerFactory factory = new WorldCurseSpawnerFactory(levels, 10, 20, 10, 12);
        WorldCurseSpawner first = (WorldCurseSpawner)factory.CreateWorldCurseSpawner();
        bool[] seen = new bool[3];
        for (int i = 0; i < 50; i++)
        {
            factory.Reset();
            // Reset rolls a seed of 10 or 11 from the last two arguments, never 12, while the
            // spawner made before any Reset has seed 0.
            seen[factory.CreateWorldCurseSpawner().seed - 10] = true;
        }

        Assert.Equal(new object[] { levels, 10, 20, 0 }, new object[] { first.curseWaveLevels, first.timeMin, first.timeMax, first.seed });
        Assert.Equal(new bool[] { true, true, false }, seen);
    }

    [Fact]
    public void SceneryComesBackAsClonesPerController()
    {
        SceneryFactory factory = new SceneryFactory();
        Scenery tree = new Scenery("TREE", new Vector3(-3, 0, 0));
        factory.RegisterScenery("KEYBOARD", new Scenery[] { tree });

        Scenery[] scenery = factory.CreateScenery("KEYBOARD");

        // CreateScenery returns copies, so changing a result leaves the registered scenery
        // unchanged.
        Assert.NotSame(tree, scenery[0]);
        Assert.Equal(new object[] { "TREE", new Vector3(-3, 0, 0) }, new object[] { scenery[0].resourceName, scenery[0].position });
    }

    [Fact]
    public void UnknownSceneryIsEmptyAndASecondRegistrationThrows()
    {
        SceneryFactory factory = new SceneryFactory();
        factory.RegisterScenery("KEYBOARD", new Scenery[0]);

        // An unknown controller id gives an empty array, and registering the same id a second time
        // throws.
        Assert.Empty(factory.CreateScenery("JOYSTICK_1"));
        Assert.Throws<ArgumentException>(() => factory.RegisterScenery("KEYBOARD", new Scenery[0]));
    }
}
