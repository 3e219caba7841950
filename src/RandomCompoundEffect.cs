/// <summary>
/// On start, picks one of its effects with Random.Range, whose integer upper bound is exclusive so
/// every index can come up. It starts that effect and forwards Update to it. When the chosen effect
/// completes, the handler unsubscribes and this effect completes too.
/// </summary>
public class RandomCompoundEffect : AbstractEffect {

    private AbstractEffect[] _effects;

    private AbstractEffect _effect;

    public RandomCompoundEffect(AbstractEffect[] effects) : base(false, null) {
        _effects = effects;
    }

    protected override void _Start() {
        _effect = _effects[UnityEngine.Random.Range(0, _effects.Length)];
        _effect.complete += _HandleComplete;
        _effect.Start();
    }

    public override void Update() {
        _effect.Update();
    }

    private void _HandleComplete(AbstractEffect effect) {
        effect.complete -= _HandleComplete;
        _CompleteAndFinish();
    }
}
