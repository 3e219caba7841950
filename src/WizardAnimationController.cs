using UnityEngine;
using System;

/// <summary>
/// Plays the wizard's animations through animator triggers and reports the spell cast moment of the
/// CastSelf clip.
/// </summary>
public class WizardAnimationController {

    private const string _SPELL_CAST_SELF = "SPELL_CAST_SELF";

    private Animator _animator;

    public event Action spellCastSelf;

    // SetAnimator
    public void SetAnimator(Animator animator) {
        this._animator = animator;

        AnimationEventHandler eventHandler = animator.gameObject.GetComponent<AnimationEventHandler>();
        if(eventHandler == null) {
            eventHandler = animator.gameObject.AddComponent<AnimationEventHandler>();
        }
        eventHandler.animationEvent += this._HandleAnimationEvent;
    }

    // Cheer
    public void Cheer() {
        this._animator.SetTrigger("Cheer");
    }

    // CastSelf
    public void CastSelf() {
        this._animator.SetTrigger("CastSelf");
    }

    // LaughHard
    public void LaughHard(bool laugh) {
        this._animator.SetTrigger(laugh ? "LaughHard" : "Idle");
    }

    // LaughEvil
    public void LaughEvil(bool laugh) {
        this._animator.SetTrigger(laugh ? "LaughEvil" : "Idle");
    }

    // _OnSpellCastSelf
    private void _OnSpellCastSelf() {
        if(this.spellCastSelf != null) {
            this.spellCastSelf();
        }
    }

    // _HandleAnimationEvent
    private void _HandleAnimationEvent(string animationEvent) {
        if(animationEvent == WizardAnimationController._SPELL_CAST_SELF) {
            this._OnSpellCastSelf();
        }
    }
}
