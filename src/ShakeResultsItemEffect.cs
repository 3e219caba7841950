/*
 * Chains DOTween moves through OnComplete. Each step moves the row to its recorded start plus the
 * next vertical offset over 0.04 s, and the effect completes after the last step.
 */
using UnityEngine;
using DG.Tweening;

// Bumps a results row down and back, as if hit by the medal landing in it.
public class ShakeResultsItemEffect : AbstractEffect {

    private const float _STEP_TIME = 0.04f;

    /// <summary>
    /// Four steps take 0.16 s in all, and the final offset of 0 puts the row back exactly where it
    /// started.
    /// </summary>
    private static readonly float[] _OFFSETS = { -6f, 4f, -2f, 0f };

    private GameObject _item;

    private RectTransform _rectTransform;

    private Vector2 _origin;

    private int _step;

    public ShakeResultsItemEffect(GameObject item) : base(false, null) {
        _item = item;
    }

    protected override void _Start() {
        _rectTransform = _item.GetComponent<RectTransform>();
        _origin = _rectTransform.anchoredPosition;
        _step = 0;

        _NextStep();
    }

    private void _NextStep() {
        if (_step == _OFFSETS.Length) {
            _CompleteAndFinish();
            return;
        }

        Vector2 target = _origin + new Vector2(0f, _OFFSETS[_step]);
        _step++;

        _rectTransform.DOAnchorPos(target, _STEP_TIME).SetUpdate(true).OnComplete(_NextStep);
    }

}
