/*
 * Lets any object register tweens against itself, as an extension method, and later kill them all
 * in one call. Owners are matched by reference, not by Equals.
 */
using System.Collections.Generic;
using DG.Tweening;

public static class DoTweenUtil
{
    // Fields

    private static Dictionary<object, List<Tween>> _tweens = new Dictionary<object, List<Tween>>(ReferenceEqualityComparer.Instance);

    // Methods

    public static void AddTween(this object owner, Tween tween)
    {
        List<Tween> tweens;
        if (!_tweens.TryGetValue(owner, out tweens))
        {
            tweens = new List<Tween>();
            _tweens[owner] = tweens;
        }
        tweens.Add(tween);
    }

    public static void CleanupTweens(this object owner)
    {
        List<Tween> tweens;
        if (_tweens.TryGetValue(owner, out tweens))
        {
            foreach (Tween tween in tweens)
            {
                tween.Kill();
            }
            // The static dictionary keeps each owner referenced until this removes its entry.
            _tweens.Remove(owner);
        }
    }
}
