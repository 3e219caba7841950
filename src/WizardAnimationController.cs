/*
 * Drives a wizard Animator through named triggers and turns the animation event SPELL_CAST_SELF
 * into this class's spellCastSelf event. SetAnimator must run before any trigger method, because
 * they all use the stored Animator. It also makes sure the animator's object carries an
 * AnimationEventHandler and subscribes to it, and that handler is how the spell-cast moment
 * reaches _HandleAnimationEvent.
 */
using UnityEngine;
using System;

public class WizardAnimationController {

    private const string _SPELL_CAST_SELF = "SPELL_CAST_SELF";

    private Animator _animator;

    public event Action spellCastSelf;

    public void SetAnimator(Animator animator) {
        this._animator = animator;

        AnimationEventHandler eventHandler = animator.gameObject.GetComponent<AnimationEventHandler>();
        if(eventHandler == null) {
            eventHandler = animator.gameObject.AddComponent<AnimationEventHandler>();
        }
        eventHandler.animationEvent += this._HandleAnimationEvent;
    }

    public void Cheer() {
        this._animator.SetTrigger("Cheer");
    }

    public void CastSelf() {
        this._animator.SetTrigger("CastSelf");
    }

    public void LaughHard(bool laugh) {
        // LaughHard(false) and LaughEvil(false) both set the same Idle trigger.
        this._animator.SetTrigger(laugh ? "LaughHard" : "Idle");
    }

    public void LaughEvil(bool laugh) {
        this._animator.SetTrigger(laugh ? "LaughEvil" : "Idle");
    }

    private void _OnSpellCastSelf() {
        if(this.spellCastSelf != null) {
            this.spellCastSelf();
        }
    }

    private void _HandleAnimationEvent(string animationEvent) {
        if(animationEvent == WizardAnimationController._SPELL_CAST_SELF) {
            this._OnSpellCastSelf();
        }
    }
}
