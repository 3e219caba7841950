/*
 * Shows an in-game overlay listing every player known at match start, with a mode and difficulty
 * title and a panel sized to the player count. PlayerOverviewItem builds one row per player: an
 * online row with name, level, wizard avatar and Steam avatar, or an offline row with a localised
 * message. An UpdateHandler on the skin drives _HandleUpdate from construction on, refreshing each
 * row's avatar and rebuilding the rows when the live NetPlayer count differs from the last value
 * seen. Opening and closing fade a CanvasGroup over 0.1 seconds, and the skin is inactive between
 * a finished close and the next open.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Steamworks;
using System.Collections.Generic;
using Detectives.CrazyMachines;

public class GameInfoPopup : BasePopup {
	protected const int _ITEM_SPACING = 80;
	protected const int _PADDING_Y = 230;

	protected GameModeModel _gameModeModel;
	protected GameObject _itemContainer;
	protected List<NetPlayerAtStartup> _netPlayers;
	protected List<PlayerOverviewItem> _items;
	protected bool _open;
	protected UpdateHandler _updateHelper;
	protected int _previousPlayerCount;

	public GameInfoPopup(GameModeModel gameModeModel, List<NetPlayerAtStartup> netPlayers) : base("GAME_INFO_POPUP", true, false) {
		_showCursor = false;
		_gameModeModel = gameModeModel;
		_netPlayers = netPlayers;
		// Seeding with the startup count means rows are not rebuilt on the first update unless the
		// live player count already differs.
		_previousPlayerCount = _netPlayers.Count;

		_items = new List<PlayerOverviewItem>();

		// Container
		_itemContainer = WBTools.FindChildByName(_container, "Panel/ItemContainer");

		// Update Handler
		_updateHelper = skin.AddComponent<UpdateHandler>();
		_updateHelper.update += _HandleUpdate;

		WBTools.FindChildByName(_container, "Panel/ModeName").GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets("MODE_" + _gameModeModel.parentWorld.type) + " " + LanguageManager.Gets("DIFFICULTY_" + _gameModeModel.type);
		Image panel = WBTools.FindChildByName(_container, "Panel").GetComponent<Image>();
		// Panel height grows with the player list: with 4 players it is 4 * 80 + 230 = 550.
		panel.rectTransform.sizeDelta = new Vector2(panel.rectTransform.sizeDelta.x, _netPlayers.Count * _ITEM_SPACING + _PADDING_Y);
		skin.SetActive(false);
	}

	override public void Cleanup () {
		if (_updateHelper != null) {
			_updateHelper.update -= _HandleUpdate;
		}

		foreach (PlayerOverviewItem item in _items) {
			item.Cleanup();
		}

		DoTweenUtil.CleanupTweens(this);

		base.Cleanup ();
	}

	protected void _UpdateView () {
		// Existing rows are destroyed before rebuilding, so the list never holds old rows; the new
		// rows come from the startup list, not from the live players.
		foreach (PlayerOverviewItem item in _items) {
			item.Cleanup();
		}
		_items.Clear();

		RectTransform rect;
		for (int i = 0; i < _netPlayers.Count; i ++) {
			NetPlayerAtStartup player = _netPlayers[i];
			PlayerOverviewItem item = new PlayerOverviewItem(i, _itemContainer, player);
			rect = item.skin.GetComponent<RectTransform>();
			// Rows stack downward 80 units apart: index 0 at y 0, index 2 at y -160.
			rect.anchoredPosition = new Vector2(0 , -_ITEM_SPACING*i);
			_items.Add(item);
		}
	}

	protected override void _CreateInputLayer() {
		// Do not create input layer
	}

	override protected void _Open () {
		if (_open == false) {
			_open = true;
			skin.SetActive(true);
			CanvasGroup group = skin.GetComponent<CanvasGroup>();
			group.alpha = 0;
			DoTweenUtil.AddTween(this, group.DOFade(1, 0.1f).SetUpdate(true));

			// Rows are built on the first open; later opens reuse them unless a count change has
			// rebuilt them.
			if (_items.Count == 0) {
				_UpdateView();
			}

			// Calling the handler at once refreshes avatars and catches a player count change
			// before the next frame.
			_HandleUpdate();
		}
	}

	override protected void _Close () {
		if (_open) {
			CanvasGroup group = skin.GetComponent<CanvasGroup>();
			DoTweenUtil.AddTween(this, group.DOFade(0, 0.1f).SetUpdate(true).OnComplete(_HandleOutComplete));
		}
	}

	override protected void _HandleOutComplete() {
		// _open is cleared only after the fade out ends, so an open requested during the fade is
		// ignored by _Open.
		_open = false;
		skin.SetActive(false);
		base._HandleOutComplete();
	}

	protected void _HandleUpdate() {
		int playersCount = NetPlayer.players.Count;

		foreach (PlayerOverviewItem item in _items) {
			item.Update();
		}

		if (_previousPlayerCount != playersCount) {
			_UpdateView();
			_previousPlayerCount = playersCount;
		}
	}
}

public class PlayerOverviewItem : ICleanup, IUpdatable {
	public GameObject skin;
	protected const int _NO_AVATAR_MARGIN = -50;
	protected NetPlayerAtStartup _netPlayer;
	protected AvatarComponent _avatarComponent;

	public PlayerOverviewItem(int index, GameObject parent, NetPlayerAtStartup netPlayer) {
		skin = ResourceManager.instance.InstantiateByName("PLAYER_OVERVIEW_ITEM", Vector3.zero, parent);
		_netPlayer = netPlayer;
				
		// A startup entry without a live NetPlayer gets the offline layout with a localised
		// message naming the user; otherwise the online layout is filled.
		if (_netPlayer.netPlayer != null) {
			WBTools.FindChildByName(skin, "Offline").SetActive(false);

			GameObject nameText = WBTools.FindChildByName(skin, "Online/OnlineId");
			// Falls back to "....." when no username is known; the Elo score is appended only when
			// the debug setting is on.
			nameText.GetComponent<TextMeshProUGUI>().text = (netPlayer.username != null ? netPlayer.username : ".....") + (Settings.debug.showEloScore ? " (" + netPlayer.eloScore + ")" : string.Empty);

			GameObject levelText = WBTools.FindChildByName(skin, "Online/Level");
			levelText.GetComponent<TextMeshProUGUI>().text = PlayerLevelManager.instance.GetLevelName(netPlayer.level);

			GameObject containerGo = WBTools.FindChildByName(skin, "Online/ImageContainer");
			ResourceManager.instance.InstantiateByName("PLAYER_OVERVIEW_AVATAR_" + netPlayer.wizardId, Vector3.zero, containerGo);

			GameObject avatarGo = WBTools.FindChildByName(skin, "Online/Avatar");
			_avatarComponent = AvatarComponentFactory.CreateAvatar(avatarGo);
			
			CSteamID steamId = new CSteamID(_netPlayer.netPlayer.steamId);
			// A Nil Steam ID means the avatar can't be loaded yet, so the row waits for
			// steamIdChanged and loads it then.
			if (steamId != CSteamID.Nil) {
				_UpdateAvatar(steamId);
			} else {
				_netPlayer.netPlayer.steamIdChanged += _HandleSteamIdChanged;
			}
		} else {
			Dictionary<string, string> parameters = new Dictionary<string, string>() {
				{"{username}", netPlayer.username}
			};
			WBTools.FindChildByName(skin, "Offline/OfflineMessage").GetComponent<TextMeshProUGUI>().text = LanguageManager.instance.GetById("PLAYER_INFO_ITEM_PLAYER_OFFLINE", parameters);
			WBTools.FindChildByName(skin, "Online").SetActive(false);
		}
	}

	public void Cleanup() {
		// Removing a handler that was never added does nothing in C#, so online rows unsubscribe
		// whether or not they waited for an ID.
		if (_netPlayer != null && _netPlayer.netPlayer != null) {
			_netPlayer.netPlayer.steamIdChanged -= _HandleSteamIdChanged;
		}
		if (_avatarComponent != null) {
			_avatarComponent.Cleanup();
		}
		GameObject.Destroy(skin);
	}

	public void Update() {
		if (_avatarComponent != null) {
			_avatarComponent.Update();
		}
	}

	protected void _UpdateAvatar(CSteamID steamId) {
		if (_avatarComponent != null) {
			_avatarComponent.LoadAvatar(steamId);
		}
	}

	protected void _HandleSteamIdChanged() {
		_UpdateAvatar(new CSteamID(_netPlayer.netPlayer.steamId));
	}
}
