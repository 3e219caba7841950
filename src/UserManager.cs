using UnityEngine;

public class UserManager : MonoBehaviourSingleton<UserManager> {
	// The user and its game stats are one save model, read from the "USER" file.
	public IUser currentUser {
		get { return Singleton<SaveDataManager>.instance.GetSaveModel<User>( "USER" ); }
	}
}
