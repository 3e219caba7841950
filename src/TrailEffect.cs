using UnityEngine;
using DG.Tweening;

// Fades a ghost's sprites from alpha to 0 on unscaled time and completes at the end.
public class TrailEffect : AbstractEffect {

    private GameObject _gameObject;

    private float _alpha;

    private float _duration;

    public TrailEffect(GameObject gameObject, float alpha, float duration, bool autoStart) : base(false, null) {
        _gameObject = gameObject;
        _alpha = alpha;
        _duration = duration;
        if (autoStart) {
            Start();
        }
    }

    protected override void _Start() {
        Tweener last = null;
        foreach (SpriteRenderer spriteRenderer in _gameObject.GetComponentsInChildren<SpriteRenderer>()) {
            Color color = spriteRenderer.color;
            color.a = _alpha;
            spriteRenderer.color = color;
            last = spriteRenderer.DOFade(0f, _duration).SetUpdate(true);
        }
        // Every fade ends together, so the last one's end completes the effect.
        if (last != null) {
            last.OnComplete(_CompleteAndFinish);
        }
    }
}
