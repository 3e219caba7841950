/*
 * Animates one firework shot. Construction picks a random color and side, spawns the firework low
 * on that side and tweens it over one second up to a random point in the outer band of that side,
 * while a launch sound plays. When the tween ends, the trail particles and sound stop, the
 * explosion children switch on and a one-second Timer starts. That Timer advances only while the
 * owner calls Update, and its completion raises complete. Cleanup unhooks the timer, releases
 * tweens and destroys the object; nothing else here destroys it.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class Firework : IUpdatable {

    private const float _FIREWORK_RISE_TIME = 1f;

    private const float _FIREWORK_X_OUTER_LIMIT = 8f;
    private const float _FIREWORK_X_INNER_LIMIT = 4f;

    private const float _FIREWORK_Y_POSITION_MAX = 4f;
    private const float _FIREWORK_Y_POSITION_MIN = -3f;

    private const float _FIREWORK_START_X_POSITION = 6f;
    private const float _FIREWORK_START_Y_POSITION = -6f;

    private GameObject _gameObject;

    private Timer _endTimer;

    private AudioController _audioController;

    public event Action<Firework> complete;

    public Firework(GameObject container) {

        // Index 0 is the left side and 1 the right. One directionIndex selects both the start x
        // (-6 or 6) and the end x range ([-8,-4] or [4,8]), so a firework never crosses the
        // centre.
        float[] startXPositions = new float[] {
            -Firework._FIREWORK_START_X_POSITION,
            Firework._FIREWORK_START_X_POSITION
        };

        Vector2[] endXPositions = new Vector2[] {
            new Vector2(-Firework._FIREWORK_X_OUTER_LIMIT, -Firework._FIREWORK_X_INNER_LIMIT),
            new Vector2(Firework._FIREWORK_X_INNER_LIMIT, Firework._FIREWORK_X_OUTER_LIMIT)
        };

        // Integer Random.Range excludes its max, so (0, 2) yields 0 or 1.
        string resourceLocation = UnityEngine.Random.Range(0, 2) == 0 ? "FIREWORKS_BLUE" : "FIREWORKS_RED";
        int directionIndex = UnityEngine.Random.Range(0, 2);

        this._gameObject = ResourceManager.instance.InstantiateByName(resourceLocation, new Vector3(startXPositions[directionIndex], Firework._FIREWORK_START_Y_POSITION), container);

        // The float range is inclusive, so the end height falls anywhere from -3 to 4 after rising
        // from y = -6; z matches the container.
        float yPosition = UnityEngine.Random.Range(Firework._FIREWORK_Y_POSITION_MIN, Firework._FIREWORK_Y_POSITION_MAX);
        this.AddTween(
            this._gameObject.transform.DOMove(new Vector3(UnityEngine.Random.Range(endXPositions[directionIndex].x, endXPositions[directionIndex].y), yPosition, container.transform.position.z), _FIREWORK_RISE_TIME).OnComplete(this._HandleFireWorkInComplete).SetUpdate(true));

        // Picks a launch sound numbered 1 to 4 and keeps its controller so the sound can be
        // stopped at the burst.
        int randomSound = UnityEngine.Random.Range(1, 5);
        this._audioController = MonoBehaviourSingleton<AudioManager>.instance.PlaySfx("SFX_BRICK_FALL_" + randomSound, 0.3f, 0f, UnityEngine.Random.Range(0.9f, 1.2f));
    }

    // _OnComplete
    private void _OnComplete() {
        if(this.complete != null) {
            this.complete(this);
        }
    }

    // cleanup
    public void Cleanup() {

        // _endTimer is null until the rise finishes, so cleaning up mid-flight has no timer to
        // detach.
        if(this._endTimer != null) {
            this._endTimer.complete -= this._HandleFireworkExplodeComplete;
        }

        this.CleanupTweens();
        GameObject.Destroy(this._gameObject);
    }

    #region IUpdatable implementation

    public void Update() {
        // Before the burst there is no timer, and the rise tween runs by itself.
        if(this._endTimer != null) {
            this._endTimer.Update();
        }
    }

    #endregion IUpdatable implementation

    // _HandleFireWorkInComplete
    private void _HandleFireWorkInComplete() {
        this._gameObject.GetComponent<ParticleSystem>().Stop();
        this._audioController.Stop();

        // Explosion sound numbered 1 to 3.
        new LocalAudioEffect(AudioName.FIREWORK_ + UnityEngine.Random.Range(1, 4), 1f, 0f, 1f).Start();

        WBTools.FindChildByName(this._gameObject, "FireWorksEndParticle01").SetActive(true);
        WBTools.FindChildByName(this._gameObject, "FireWorksEndParticle02").SetActive(true);
        WBTools.FindChildByName(this._gameObject, "Explosion").SetActive(true);
        WBTools.FindChildByName(this._gameObject, "Shockwave").SetActive(true);

        // Reuses the rise time as how long the explosion plays before complete fires.
        this._endTimer = new Timer(Firework._FIREWORK_RISE_TIME, true);
        this._endTimer.complete += this._HandleFireworkExplodeComplete;
    }
    
    // _HandleFireworkExplodeComplete
    private void _HandleFireworkExplodeComplete(Timer obj) {
        this._OnComplete();
    }
}
