using UnityEngine;

/// <summary>
/// Shows a short lightning bolt from the wizard's spell cast container; the view's child "End" is
/// placed at the bolt's direction from its start.
/// </summary>
public class WizardLightningController {

    private const float _VISIBLE_TIME = 0.3f;

    private GameObject _parent;

    private GameObject _spellCastContainer;

    private bool _unscaledTime;

    private GameObject _lightning;

    private Vector3 _direction;

    private float _elapsed;

    public WizardLightningController(GameObject parent, GameObject spellCastContainer, bool unscaledTime) {
        this._parent = parent;
        this._spellCastContainer = spellCastContainer;
        this._unscaledTime = unscaledTime;
    }

    // Update
    public void Update() {
        if(this._lightning != null) {
            this._elapsed += this._unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;

            if(this._elapsed >= WizardLightningController._VISIBLE_TIME) {
                this._DestroyLightning();
            }
        }
    }

    // Show
    public void Show(Vector3 direction) {
        this._DestroyLightning();

        this._direction = direction;
        this._elapsed = 0f;

        this._lightning = ResourceManager.instance.InstantiateByName("WIZARD_LIGHTNING", Vector3.zero, this._parent);
        this._lightning.transform.position = this._spellCastContainer.transform.position;
        WBTools.FindChildByName(this._lightning, "End").transform.localPosition = this._direction;
    }

    // _DestroyLightning
    private void _DestroyLightning() {
        if(this._lightning != null) {
            GameObject.Destroy(this._lightning);
            this._lightning = null;
        }
    }
}
