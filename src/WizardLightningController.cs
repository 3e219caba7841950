/*
 * Shows a short lightning effect from the spell-cast container. Show asks ResourceManager for a
 * WIZARD_LIGHTNING instance, passing the parent, places it at the container's position and offsets
 * its End child by the given vector. Update, which the owner must call every frame, removes it
 * after 0.3 seconds of scaled or unscaled time. There is never more than one lightning at a time.
 */
using UnityEngine;

public class WizardLightningController {

    private const float _VISIBLE_TIME = 0.3f;

    private GameObject _parent;

    private GameObject _spellCastContainer;

    private bool _unscaledTime;

    private GameObject _lightning;

    private float _elapsed;

    public WizardLightningController(GameObject parent, GameObject spellCastContainer, bool unscaledTime) {
        this._parent = parent;
        this._spellCastContainer = spellCastContainer;
        this._unscaledTime = unscaledTime;
    }

    public void Update() {
        if(this._lightning != null) {
            this._elapsed += this._unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;

            if(this._elapsed >= WizardLightningController._VISIBLE_TIME) {
                this._DestroyLightning();
            }
        }
    }

    public void Show(Vector3 direction) {
        // A new Show removes any lightning still on screen and starts the 0.3 s count again.
        this._DestroyLightning();

        this._elapsed = 0f;

        this._lightning = ResourceManager.instance.InstantiateByName("WIZARD_LIGHTNING", Vector3.zero, this._parent);
        this._lightning.transform.position = this._spellCastContainer.transform.position;
        // direction is End's local offset from the lightning's origin, so its length matters. If
        // there is no End child, this line throws.
        WBTools.FindChildByName(this._lightning, "End").transform.localPosition = direction;
    }

    private void _DestroyLightning() {
        if(this._lightning != null) {
            GameObject.Destroy(this._lightning);
            this._lightning = null;
        }
    }
}
