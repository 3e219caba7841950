/*
 * Effect that pops in a label with the overtime medal count. Start writes the count, shows the
 * label and scales it from zero over 0.3 s, ignoring Time.timeScale, then finishes. A
 * LocalAudioEffect starts alongside.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class AnimateOvertimeMedalEffect : AbstractEffect {

    private const float _SCALE_TIME = 0.3f;

    private int _overtimeMedals;

    private TextMeshProUGUI _label;

    private string _audioName;

    /// <summary>
    /// Unlike AnimateMedalEffect, the label is not hidden here; it is activated in _Start.
    /// </summary>
    public AnimateOvertimeMedalEffect(int overtimeMedals, TextMeshProUGUI label, string audioName) : base(false, null) {
        _overtimeMedals = overtimeMedals;
        _label = label;
        _audioName = audioName;
    }

    protected override void _Start() {
        // For example, 3 medals shows "+3".
        _label.text = "+" + _overtimeMedals.ToString();
        _label.gameObject.SetActive(true);
        _label.transform.localScale = Vector3.zero;
        _label.transform.DOScale(Vector3.one, _SCALE_TIME).SetUpdate(true).OnComplete(_CompleteAndFinish);

        new LocalAudioEffect(_audioName).Start();
    }

}
