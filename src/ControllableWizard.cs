/*
 * Drives a player-controlled wizard: input events tagged with one controller id steer it, play
 * animations and trigger a sideways nudge. When the network manager is connected at construction,
 * these inputs are also mirrored to and from other machines through a message helper. Input
 * handlers only write _direction and pass named actions to _DoAction. Update, which the owner
 * calls each frame, turns _direction into smoothed velocity, movement, facing, lightning updates
 * and ghost placement. A nudge spawns ghost copies held in _clones until a trail effect completes.
 * Movement, animators and tweens use unscaled time, so they keep running when the time scale is
 * zero.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class ControllableWizard : ICleanup, IUpdatable {

    /// <summary>
    /// Rate for easing velocity toward its target in Update; multiplied by the frame's unscaled
    /// delta to give the lerp weight.
    /// </summary>
    private const float _AIR_CONTROL = 3f;
    /// <summary>
    /// Speed reached when an input axis is held at 1; the target velocity is _direction scaled by
    /// this.
    /// </summary>
    private const float _MAX_VELOCITY = 10f;

    /// <summary>
    /// Ghost i starts at alpha (1 - i/8) * 0.6, so ghost 0 gets 0.6 and ghost 7 gets 0.075.
    /// </summary>
    private const float _TRAIL_ALPHA = 0.6f;
    /// <summary>
    /// Duration of the ghost fade and of the tween that restores y scale after a nudge.
    /// </summary>
    private const float _TRAIL_TIME = 0.3f;
    /// <summary>
    /// Distance over which the ghosts are spread along x.
    /// </summary>
    private const float _TRAIL_LENGTH = 2.5f;

    /// <summary>
    /// Ghosts made per nudge, and also the divisor for their spacing and alpha steps.
    /// </summary>
    private const int _GHOST_COUNT = 8;

    /// <summary>
    /// Y scale the wizard is squashed to when a nudge starts, before tweening back to 1.
    /// </summary>
    private const float _NUDGE_SCALE_MIN = 0.5f;

    /// <summary>
    /// World units the wizard jumps along x on each nudge.
    /// </summary>
    private const float _NUDGE_MOVE_DISTANCE = 3f;

    private GameObject _gameObject;

    private InputActionLayer _inputLayer;

    /// <summary>
    /// Suffix every handled action name must carry, and the tag sent in network messages so a
    /// wizard can skip its own echoes.
    /// </summary>
    private string _controllerId;

    /// <summary>
    /// Input axes, each set straight from the latest axis value (LEFT and DOWN store the negated
    /// value); read by Update and sent over the network.
    /// </summary>
    private Vector3 _direction;

    private Vector3 _velocity;

    /// <summary>
    /// +1 for right, -1 for left; set by the nudge actions and kept afterward, so Update trails
    /// ghosts on the side opposite the last nudge.
    /// </summary>
    private int _nudgeDirection = 1;

    private WizardLightningController _lightningController;

    /// <summary>
    /// True from the start of a nudge until a trail effect completes; new nudges are ignored
    /// meanwhile.
    /// </summary>
    private bool _nudging;

    private List<GameObject> _clones;

    /// <summary>
    /// Stays null when not connected at construction, and is reset to null by cleanup.
    /// </summary>
    private NetworkMessageHelper<ControllableWizardMessage> _controllableWizardMessageHelper;

    public ControllableWizard(GameObject gameObject, InputActionLayer inputLayer, string controllerId) {

        // The controller's spellCastSelf event drives the lightning bolt and cast sound in
        // _HandleSpellCastSelf.
        this.animationController = new WizardAnimationController();
        Animator animator = WBTools.FindChildByName(gameObject, "WizardObject/Wizard").GetComponent<Animator>();
        // Unscaled time keeps the wizard animating even when Time.timeScale is zero.
        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        this.animationController.SetAnimator(animator);
        this.animationController.spellCastSelf += this._HandleSpellCastSelf;

        GameObject cape = WBTools.FindChildByName(gameObject, "WizardObject/Wizard/Back/Cape");
        // The cape is optional; a wizard without one skips this setup.
        if(cape != null) {
            Animator capeAnimator = cape.GetComponent<Animator>();
            capeAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
        }

        this._gameObject = gameObject;
        
        this._inputLayer = inputLayer;

        this._controllerId = controllerId;

        WBTools.FindChildByName(gameObject, "RotateSprite").SetActive(false);

        this._lightningController = new WizardLightningController(this._gameObject.transform.parent.gameObject, WBTools.FindChildByName(this._gameObject, "WizardObject/Wizard/ArmBack/SpellCastContainer"), true);

        this._clones = new List<GameObject>();

        this._inputLayer.action += this._HandleInput;

        // create our helper to send and receive spell messages
        if(MonoBehaviourSingleton<NetManager>.instance.connected) {
            // Connection is checked only here, so a wizard created while offline never sends or
            // receives control messages, even if a connection comes up later.
            this._controllableWizardMessageHelper = new NetworkMessageHelper<ControllableWizardMessage>(118, true);
            this._controllableWizardMessageHelper.receiveMessage += this._HandleReceivedSpellMessage;
        }
    }

    public WizardAnimationController animationController {
        get; private set;
    }

    // init
    public void Init() {
        this.animationController.Cheer();
    }

    // cleanup
    public void Cleanup() {
        // Releases tweens and detaches input and networking, but unlike Die it leaves the game
        // object alive.
        this.CleanupTweens();

        if(this._inputLayer != null) {
            this._inputLayer.action -= this._HandleInput;
        }

        this._CleanupControllableWizardMessageHelper();
    }

    // _CleanupControllableWizardMessageHelper
    private void _CleanupControllableWizardMessageHelper() {
        // The null check and reset let both Cleanup and Die call this without unsubscribing twice.
        if(this._controllableWizardMessageHelper != null) {
            this._controllableWizardMessageHelper.receiveMessage -= this._HandleReceivedSpellMessage;
            this._controllableWizardMessageHelper.Cleanup();
            this._controllableWizardMessageHelper = null;
        }
    }

    // Die
    public void Die() {
        if(this._inputLayer != null) {
            this._inputLayer.action -= this._HandleInput;
        }

        this._CleanupControllableWizardMessageHelper();

        // The burst spawns at the wizard's local position under the same parent, so it appears
        // where the wizard stood.
        GameObject particles = ResourceManager.instance.InstantiateByName("DESTROY_WIZARD_PARTICLES", this._gameObject.transform.localPosition, this._gameObject.transform.parent.gameObject);
        particles.AddComponent<UnscaledTimeParticle>();

        // Copies the wizard's layer onto the whole particle hierarchy so the burst renders on the
        // same layer as the wizard.
        WBTools.SetLayerRecursively(particles, this._gameObject.layer, WBTools.LayerType.ANY);

        // Once destroyed, Unity's null comparison reports _gameObject as null, so Update stops
        // touching it.
        GameObject.Destroy(this._gameObject);

        new LocalAudioEffect("SFX_WIZARD_LOSE", 1f, 0f, 1f).Start();
    }

    #region IUpdatable implementation

    public void Update() {
        if(this._gameObject != null) {
            // At 60 fps the lerp weight is about 0.0167 * 3 = 0.05, so velocity closes 5% of the
            // gap to _direction * 10 each frame; holding RIGHT at 1 from rest gives an x velocity
            // near 0.5 after one frame.
            this._velocity = Vector3.Lerp(this._velocity, this._direction * ControllableWizard._MAX_VELOCITY, Time.unscaledDeltaTime * ControllableWizard._AIR_CONTROL);
            this._gameObject.transform.Translate(this._velocity * Time.unscaledDeltaTime);

            // Facing flips only outside ±0.5, so the band in between keeps the last facing. Moving
            // right gives x scale -1 and moving left gives +1. Y scale is kept so that a running
            // nudge squash tween isn't overwritten.
            if(this._velocity.x > 0.5f) {
                this._gameObject.transform.localScale = new Vector3(-1f, this._gameObject.transform.localScale.y, 1f);
            }
            else if(this._velocity.x < -0.5f) {
                this._gameObject.transform.localScale = new Vector3(1f, this._gameObject.transform.localScale.y, 1f);
            }

            this._lightningController.Update();

            int i = 0;
            // Ghosts are locked to the wizard's height and spread behind it, opposite
            // _nudgeDirection. Ghost i sits (1 - i/8) * 2.5 units back, so ghost 0 is 2.5 behind
            // and ghost 7 is 0.3125 behind.
            foreach(GameObject gm in this._clones) {
                Vector3 pos = Vector3.Lerp(this._gameObject.transform.position, this._gameObject.transform.position + new Vector3(-this._nudgeDirection * ControllableWizard._TRAIL_LENGTH, 0, 0), 1 - ((float)i / ControllableWizard._GHOST_COUNT));
                pos.y = this._gameObject.transform.position.y;
                gm.transform.position = pos;
                i++;
            }
        }
    }

    #endregion IUpdatable implementation

    // _NudgeWizard
    private void _NudgeWizard() {

        if(!this._nudging) {

            float xScale = this._gameObject.transform.localScale.x;

            // With near-zero x velocity the facing comes from the nudge instead: a right nudge
            // (+1) gives scale -1, the same facing Update uses for rightward motion.
            if(this._velocity.x < 0.2f && this._velocity.x > -0.2f) {
                xScale = -this._nudgeDirection;
            }

            this._gameObject.transform.localScale = new Vector3(xScale, ControllableWizard._NUDGE_SCALE_MIN, 1f);

            int sortingOrder = 0;
            // Ghosts are first placed ahead of the wizard in the nudge direction: ghost 0 at 2.5
            // units and ghost 7 at 0.3125. From the next Update on, they are moved behind it.
            for(int i = 0; i < ControllableWizard._GHOST_COUNT; i++) {
                Vector3 pos = Vector3.Lerp(this._gameObject.transform.position, this._gameObject.transform.position + new Vector3(this._nudgeDirection * ControllableWizard._TRAIL_LENGTH, 0, 0), 1 - ((float)i / ControllableWizard._GHOST_COUNT));
                // Each ghost copies the wizard, including its squashed scale. All sprites in a
                // ghost share one sorting order, from 0 for ghost 0 down to -7 for ghost 7.
                GameObject gm = GameObject.Instantiate(this._gameObject, pos, this._gameObject.transform.rotation);
                SpriteRenderer[] srs = gm.GetComponentsInChildren<SpriteRenderer>();

                foreach(SpriteRenderer sr in srs) {
                    sr.sortingOrder = sortingOrder;
                }

                sortingOrder--;

                this._clones.Add(gm);

                this.AddTween(gm.transform.DOScaleY(1f, ControllableWizard._TRAIL_TIME).SetUpdate(true));

                TrailEffect trailEffect = new TrailEffect(gm, (1 - ((float)i / ControllableWizard._GHOST_COUNT)) * ControllableWizard._TRAIL_ALPHA, ControllableWizard._TRAIL_TIME, true);
                // Every ghost's trail reports completion to the same handler.
                trailEffect.complete += this._HandleTrailComplete;
            }

            this.AddTween(this._gameObject.transform.DOScaleY(1, ControllableWizard._TRAIL_TIME).SetUpdate(true).SetEase(Ease.OutExpo));

            // The x jump is instant, with no tween; only the squash eases back.
            this._gameObject.transform.position += new Vector3(this._nudgeDirection * ControllableWizard._NUDGE_MOVE_DISTANCE, 0, 0);

            MonoBehaviourSingleton<AudioManager>.instance.PlaySfx("SFX_BRICK_NUDGE");

            // Stays true until _HandleTrailComplete clears it.
            this._nudging = true;
        }
    }

    // _HandleInput
    private void _HandleInput(string actionName, float value) {

        // Stays empty for axis events and for button releases (value 0); _DoAction ignores an
        // empty name, but the message still carries it.
        string actionState = string.Empty;

        // Only actions suffixed with this wizard's controller id are handled, so each wizard
        // reacts to its own controller alone.
        if(actionName == "LEFT" + this._controllerId) {
            // LEFT and RIGHT both write x, so the most recent of the two decides its value; UP and
            // DOWN share y the same way.
            this._direction.x = -value;
        }
        else if(actionName == "RIGHT" + this._controllerId) {
            this._direction.x = value;
        }
        else if(actionName == "UP" + this._controllerId) {
            this._direction.y = value;
        }
        else if(actionName == "DOWN" + this._controllerId) {
            this._direction.y = -value;
        }
        else if(actionName == "ACTIVATE_SPELL" + this._controllerId && value > 0f) {
            // Discrete actions fire only on a positive value, so a release event does not repeat
            // them.
            actionState = "ACTIVATE_SPELL";
        }
        else if(actionName == "ACTIVATE_SPELL_DARK" + this._controllerId && value > 0f) {
            actionState = "ACTIVATE_SPELL_DARK";
        }
        else if(actionName == "PLAYER_OVERVIEW" + this._controllerId && value > 0f) {
            actionState = "PLAYER_OVERVIEW";
        }
        else if(actionName == "ROTATE_RIGHT" + this._controllerId && value > 0f) {
            actionState = "ROTATE_RIGHT";
        }
        else if(actionName == "NUDGE_RIGHT" + this._controllerId && value > 0f) {
            actionState = "NUDGE_RIGHT";
        }
        else if(actionName == "NUDGE_LEFT" + this._controllerId && value > 0f) {
            actionState = "NUDGE_LEFT";
        }

        this._DoAction(actionState);

        // send the control syncronization
        if(this._controllableWizardMessageHelper != null) {
            // Each handled input event, including pure axis changes, sends the full current
            // direction, so receivers overwrite both axes outright.
            this._controllableWizardMessageHelper.Send(new ControllableWizardMessage(this._direction.x, this._direction.y, actionState, this._controllerId));
        }
    }

    // _DoAction
    private void _DoAction(string action) {

        // Shared by local input and received messages; unknown or empty names do nothing.
        if(action == "ACTIVATE_SPELL") {
            this.animationController.CastSelf();
        }
        else if(action == "ACTIVATE_SPELL_DARK") {
            this.animationController.LaughHard(true);
        }
        else if(action == "PLAYER_OVERVIEW") {
            this.animationController.LaughEvil(true);
        }
        else if(action == "ROTATE_RIGHT") {
            this.animationController.Cheer();
        }
        else if(action == "NUDGE_RIGHT") {
            // The direction is set before the call because _NudgeWizard reads it for placement and
            // facing.
            this._nudgeDirection = 1;
            this._NudgeWizard();
        }
        else if(action == "NUDGE_LEFT") {
            this._nudgeDirection = -1;
            this._NudgeWizard();
        }
    }

    // _HandleTrailComplete
    private void _HandleTrailComplete(AbstractEffect obj) {
        // Each ghost's trail subscribes here, so the first completion destroys every ghost and
        // re-enables nudging; later completions find an empty list.
        foreach(GameObject gameObject in this._clones) {
            GameObject.Destroy(gameObject);
        }

        this._clones.Clear();

        this._nudging = false;
    }

    // _HandleSpellCastSelf
    private void _HandleSpellCastSelf() {
        // The bolt's x follows the facing: scale -1 gives +18 and scale +1 gives -18, while y is
        // random in [-15, 15].
        Vector3 direction = new Vector3(this._gameObject.transform.localScale.x * -18f, UnityEngine.Random.Range(-15f, 15f), 1f);

        this._lightningController.Show(direction);

        new RandomCompoundEffect(new AbstractEffect[] {
            new AudioEffect("SFX_CAST_LIGHT_MAGIC_1", 1f, 0.1f, 1f, false, false, false, true),
            new AudioEffect("SFX_CAST_LIGHT_MAGIC_2", 1f, 0.1f, 1f, false, false, false, true)
        }).Start();
    }

    // HandleReceivedSpellMessage
    private void _HandleReceivedSpellMessage(UnityEngine.Networking.MessageBase msg) {

        // The cast relies on this helper delivering only ControllableWizardMessage instances.
        ControllableWizardMessage controlMessage = (ControllableWizardMessage)msg;

        // make sure our wizard doesn't execute our own action
        if(controlMessage.controllerId != this._controllerId) {
            // Remote input overwrites both axes and replays the action through the same path as
            // local input.
            this._direction.x = controlMessage.xPos;
            this._direction.y = controlMessage.yPos;

            this._DoAction(controlMessage.action);
        }
    }
}
