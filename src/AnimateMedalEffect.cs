/*
 * Effect that reveals a medal. The medal is hidden on construction; on Start it is shown, scaled
 * up from zero, and a LocalAudioEffect is started alongside without being waited for.
 */
using UnityEngine;
using DG.Tweening;

public class AnimateMedalEffect : AbstractEffect {

    private const float _SCALE_TIME = 0.3f;

    private GameObject _medal;

    private string _audioName;

    public AnimateMedalEffect(GameObject medal, string audioName) : base(false, null) {
        _medal = medal;
        _audioName = audioName;

        _medal.SetActive(false);
    }

    protected override void _Start() {
        _medal.SetActive(true);
        _medal.transform.localScale = Vector3.zero;
        // SetUpdate(true) makes the tween ignore Time.timeScale, so it runs even at time scale
        // zero; the effect finishes when the 0.3 s tween completes.
        _medal.transform.DOScale(Vector3.one, _SCALE_TIME).SetUpdate(true).OnComplete(_CompleteAndFinish);

        new LocalAudioEffect(_audioName).Start();
    }

}
