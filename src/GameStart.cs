/*
 * Startup work on Awake. It sets up DLC, registers each DLC name with its id and checks ownership
 * once. It then applies the saved key bindings to the InputManager.
 */
using UnityEngine;

// The script the engine would load with the first scene.
public class GameStart : MonoBehaviour {
	private void Awake() {
		// Init chooses the back end, so it must come before any mapping or check.
		DLCManager.instance.Init();
		DLCManager.instance.AddDLCMapping( DLCName.TEST_DLC, 1001u );
		DLCManager.instance.AddDLCMapping( DLCName.CANDY_BRICK_DLC, 1002u );
		DLCManager.instance.AddDLCMapping( DLCName.HOLO_BRICK_DLC, 1003u );
		DLCManager.instance.AddDLCMapping( DLCName.GEM_BRICK_DLC, 1004u );
		DLCManager.instance.AddDLCMapping( DLCName.GALAXY_BRICK_DLC, 1005u );
		DLCManager.instance.AddDLCMapping( DLCName.METAL_BRICK_DLC, 1006u );
		DLCManager.instance.AddDLCMapping( DLCName.POTION_BRICK_DLC, 1007u );
		DLCManager.instance.AddDLCMapping( DLCName.LIQUID_BRICK_DLC, 1008u );
		// Runs after all mappings are added; DLCManager keeps the result in ownedDLC.
		DLCManager.instance.CheckDLC();

		foreach ( KeybindingItemSelectModel model in Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>( "PS" ).keyMapping ) {
			// The input id is passed on in its string form.
			MonoBehaviourSingleton<InputManager>.instance.MapInput( model.inputMethodId, model.inputId.ToString(), model.id );
		}
	}
}
