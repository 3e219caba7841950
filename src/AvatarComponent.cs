using UnityEngine;
using Steamworks;

/// <summary>
/// Shows the avatar object once Steam has the player's image; it stays hidden until then.
/// </summary>
public class AvatarComponent {
	private GameObject _avatar;
	// The id whose image is still awaited; Nil when nothing is pending.
	private CSteamID _steamId = CSteamID.Nil;

	public AvatarComponent( GameObject avatar ) {
		_avatar = avatar;
		_avatar.SetActive( false );
	}

	public void LoadAvatar( CSteamID steamId ) {
		_steamId = steamId;
		_avatar.SetActive( false );
		Update();
	}

	// Steam may not have the image yet, so every frame asks again until it does.
	public void Update() {
		if ( _steamId == CSteamID.Nil ) {
			return;
		}

		int image = SteamFriends.GetLargeFriendAvatar( _steamId );
		uint width;
		uint height;
		if ( image > 0 && SteamUtils.GetImageSize( image, out width, out height ) ) {
			_steamId = CSteamID.Nil;
			_avatar.SetActive( true );
		}
	}

	public void Cleanup() {
		_steamId = CSteamID.Nil;
	}
}
