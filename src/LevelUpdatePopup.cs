/*
 * Shows end-of-match results: players listed by rank with medals, experience and levels, a title
 * for a normal, forfeited or default win, and optionally a level progress bar. Opening fades a
 * modal in and slides the player panel and level bar into place; when the panel arrives,
 * _HandleMovedIn shows a bottom message with rank and experience and starts the bar animation.
 * Level changes reported by LevelRankInfo show level-up or level-down messages with sounds, and
 * its completion starts a four second Timer, advanced by the UpdateHandler, that closes the popup.
 * Closing reverses the slides and fades.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using DG.Tweening;
using Detectives.CrazyMachines;

public class LevelUpdatePopup : BasePopup {
	protected const float _EXPERIENCE_MESSAGE_DELAY = 0.25f;
	protected const float _PROGRESS_BAR_ANIMATION_DELAY = 0.75f;
	protected const float _CONTENT_ANIMATE_IN_DELAY = 0.5f;
	protected const float _CONTENT_ANIMATE_IN_TIME = 0.5f;
	protected const float _FADE_OUT_TIME = 0.5f;
	protected const float _MESSAGE_ANIMATION_TIME = 0.3f;
	/// <summary>
	/// Seconds the results stay up after the level bar finishes, or after the panel arrives when no
	/// experience is shown, before Close is called.
	/// </summary>
	protected const float _POPUP_FINAL_TIMER = 4;

	protected const int _ITEM_SPACING = 85;

	protected int _experienceEarned;
	protected int _previousExperience;
	protected int _experience;
	protected float _previousLevelProgress;
	protected float _levelProgress;
	protected PlayerRankStruct _ownPlayerRank;
	protected List<PlayerRankStruct> _playerRanks;
	protected LevelRankInfo _levelRankInfo;
	protected GameObject _bottomMessage;
	protected UpdateHandler _updateHandler;
	protected Timer _timer;
	protected Image _modalImage;
	protected RectTransform _playerInfoRect;
	protected RectTransform _levelInfoRect;
	protected List<PlayerRankItem> _playerRankItems;
	protected List<NetPlayerAtStartup> _playersAtStartup;

	protected bool _updateExperience;
	protected bool _defaultWin;

	protected const float _MAX_EXPERIENCE_AUDIO = 1000;

	/**
	 * experienceEarned = amount of experience the user just earned
	 * previousExperience = the amount of experience the user has BEFORE this match
	 * experience = the amount of experience the user has AFTER this match
	 */
	public LevelUpdatePopup(List<NetPlayerAtStartup> playersAtStartup, PlayerRankStruct ownPlayerRank, List<PlayerRankStruct> playerRanks, int experienceEarned = -1, int previousExperience = -1, int experience = -1, bool showExperienceUpdate = true, bool defaultWin = false) : base("LEVEL_UPDATE_POPUP", true, false) {
		_playersAtStartup = playersAtStartup;
		_updateHandler = skin.AddComponent<UpdateHandler>();
		_updateHandler.update += _Update;

		_experienceEarned = experienceEarned;
		_previousExperience = previousExperience;
		_experience = experience;
		_updateExperience = showExperienceUpdate;
		_defaultWin = defaultWin;

		// Levels are computed only when the update is shown; otherwise both progress fields stay 0
		// and the experience values are never read.
		if (_updateExperience) {
			_previousLevelProgress = PlayerLevelManager.instance.GetLevelWithProgress(previousExperience);
			_levelProgress = PlayerLevelManager.instance.GetLevelWithProgress(experience);
		}

		_ownPlayerRank = ownPlayerRank;
		_playerRanks = playerRanks;
		if (playerRanks != null) {
			// Sorts the caller's list in place by ascending rank, so rank -1 entries come before
			// rank 1: ranks 2, -1, 1 become -1, 1, 2.
			playerRanks.Sort(_SortPlayerRanks);
		}

		_playerRankItems = new List<PlayerRankItem>();
	}

	override public void Cleanup () {
		DoTweenUtil.CleanupTweens(this);

		if (_updateHandler != null) {
			_updateHandler.update -= _Update;
		}

		if (_levelRankInfo != null) {
			_levelRankInfo.levelChanged -= _HandleShownLevelChanged;
			_levelRankInfo.complete -= _HandleLevelUpdateComplete;
			_levelRankInfo.Cleanup();
			_levelRankInfo = null;
		}

		if (_playerRankItems != null) {
			foreach (PlayerRankItem playerRankItem in _playerRankItems) {
				playerRankItem.Cleanup();
			}
		}

		if (_timer != null) {
			_timer.complete -= _HandleTimerComplete;
		}

		base.Cleanup();
	}

	/// <summary>
	/// Runs every frame from construction; the timer exists only once the level update has
	/// completed, and each rank row refreshes its avatar.
	/// </summary>
	protected void _Update() {
		if (_timer != null) {
			_timer.Update();
		}

		foreach (PlayerRankItem playerRankItem in _playerRankItems) {
			playerRankItem.Update();
		}
	}

	override protected void _Open () {
		GameObject info = WBTools.FindChildByName(_container, "PlayerInfo");
		_playerInfoRect = info.GetComponent<RectTransform>();
		Vector2 originalPos = _playerInfoRect.anchoredPosition;
		// The panel starts 1080 units above its layout position and slides back after a half
		// second delay, and its arrival triggers _HandleMovedIn. SetUpdate(true) runs the tweens
		// on unscaled time, so they play even with the time scale at zero.
		_playerInfoRect.anchoredPosition = originalPos + new Vector2(0, 1080);
		DoTweenUtil.AddTween(this, _playerInfoRect.DOAnchorPos(originalPos,_CONTENT_ANIMATE_IN_TIME, false).SetDelay(_CONTENT_ANIMATE_IN_DELAY).OnComplete(_HandleMovedIn).SetUpdate(true));

		// Rank -1 on the local player's entry selects the left-game title; a default win applies
		// only otherwise, and normal results keep the prefab's title.
		if (_ownPlayerRank != null && _ownPlayerRank.rank == -1) {
			WBTools.FindChildByName(info, "Title").GetComponent<UILanguageLabel>().languageID = "LEVEL_UPDATE_LEFT_GAME";
		} else if (_defaultWin) {
			WBTools.FindChildByName(info, "Title").GetComponent<UILanguageLabel>().languageID = "DEFAULT_WIN";
		}

		GameObject modal = WBTools.FindChildByName(skin, "Modal");
		_modalImage = modal.GetComponent<Image>();
		Color imageColor = _modalImage.color;
		float originalAlpha = imageColor.a;
		imageColor.a = 0;
		_modalImage.color = imageColor;
		// The modal is made transparent and then faded back over one second to whatever alpha the
		// prefab gave it.
		DoTweenUtil.AddTween(this, _modalImage.DOFade(originalAlpha, 1).SetUpdate(true));

		GameObject container = WBTools.FindChildByName(_container, "PlayerInfo/PlayerItemContainer");
		if (_playerRanks != null) {
			int i = 0;
			PlayerRankItem playerRankItem = null;
			// Ranked players come first in sorted order, matched to their startup entry by
			// NetPlayer reference; the local row uses the self prefab, chosen by reference
			// equality with _ownPlayerRank.
			foreach (PlayerRankStruct playerRank in _playerRanks) {
				NetPlayerAtStartup actualPlayer = _GetNetPlayerAtStartup(playerRank.player);
				playerRankItem = new PlayerRankItem(container, actualPlayer, playerRank, playerRank == _ownPlayerRank);
				_PlaceItem(playerRankItem, i);
				i ++;
			}

			// Startup players without a live NetPlayer are then appended below the ranked rows as
			// offline rows, continuing the same index.
			foreach (NetPlayerAtStartup player in _playersAtStartup) {
				if (player.netPlayer == null) {
					playerRankItem = new PlayerRankItem(container, player, null, false);
					_PlaceItem(playerRankItem, i);
					i ++;
				}
			}
		}

		if (_updateExperience) {
			_levelRankInfo = new LevelRankInfo(_container);
			// The bar starts at the previous progress with no animation and only moves to the new
			// value after the panel has slid in.
			_levelRankInfo.SetProgressInstant(_previousLevelProgress);
			_levelRankInfo.levelChanged += _HandleShownLevelChanged;
			_levelRankInfo.complete += _HandleLevelUpdateComplete;

			_levelInfoRect = _levelRankInfo.skin.GetComponent<RectTransform>();
			Vector2 originalLevelPos = _levelInfoRect.anchoredPosition;
			// The level bar starts 200 units below its place and slides up together with the
			// player panel.
			_levelInfoRect.anchoredPosition -= new Vector2(0,200);
			DoTweenUtil.AddTween(this, _levelInfoRect.DOAnchorPos(originalLevelPos,_CONTENT_ANIMATE_IN_TIME, false).SetDelay(_CONTENT_ANIMATE_IN_DELAY).SetUpdate(true));
		}
	}

	protected NetPlayerAtStartup _GetNetPlayerAtStartup(NetPlayer netPlayer) {
		foreach (NetPlayerAtStartup player in _playersAtStartup) {
			// Matches by reference and returns null when no startup entry holds this NetPlayer.
			if (netPlayer == player.netPlayer) {
				return player;
			}
		}
		return null;
	}

	protected void _PlaceItem(PlayerRankItem item, int index) {
		_playerRankItems.Add(item);
		// Rows are 85 units apart: index 3 sits at y -255.
		item.skin.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -index * _ITEM_SPACING);
	}

	override protected void _Close () {
		if (_bottomMessage != null) {
			DoTweenUtil.AddTween(this, _bottomMessage.GetComponent<CanvasGroup>().DOFade(0, _FADE_OUT_TIME).SetUpdate(true));
		}
		// Only the modal fade calls _HandleOutComplete; the other close tweens share its 0.5
		// second length and end at the same time.
		DoTweenUtil.AddTween(this, _modalImage.DOFade(0, _FADE_OUT_TIME).OnComplete(_HandleOutComplete).SetUpdate(true));

		// Moves the panel and level bar back out by the same 1080 and 200 units they came in from.
		DoTweenUtil.AddTween(this, _playerInfoRect.DOAnchorPos(_playerInfoRect.anchoredPosition + new Vector2(0, 1080), _FADE_OUT_TIME, false).SetUpdate(true));

		if (_levelInfoRect != null) {
			DoTweenUtil.AddTween(this, _levelInfoRect.DOAnchorPos(_levelInfoRect.anchoredPosition - new Vector2(0,200),_FADE_OUT_TIME, false).SetUpdate(true));
		}
	}

	protected int _SortPlayerRanks(PlayerRankStruct a, PlayerRankStruct b) {
		// Ascending by rank; List.Sort does not keep the relative order of equal ranks.
		return a.rank.CompareTo(b.rank);
	}

	protected void _ShowBottomMessage(string messageResource, string title, string message, float delay = 0) {
		// Only one bottom message exists at a time: a new one destroys the previous instance, so a
		// level message replaces the experience message.
		if (_bottomMessage != null) {
			GameObject.Destroy(_bottomMessage);
		}
		_bottomMessage = ResourceManager.instance.InstantiateByName(messageResource, Vector3.zero, _container);
		RectTransform rect = _bottomMessage.GetComponent<RectTransform>();
		// Starts 100 units below and transparent, then slides to the origin and fades in over 0.3
		// seconds after the given delay.
		rect.anchoredPosition = new Vector2(0, -100);
		DoTweenUtil.AddTween(this, rect.DOAnchorPos(Vector2.zero, _MESSAGE_ANIMATION_TIME, false).SetDelay(delay).SetUpdate(true));

		CanvasGroup group = _bottomMessage.GetComponent<CanvasGroup>();
		group.alpha = 0;
		DoTweenUtil.AddTween(this, group.DOFade(1, _MESSAGE_ANIMATION_TIME).SetDelay(delay).SetUpdate(true));

		WBTools.FindChildByName(_bottomMessage, "Title").GetComponent<TextMeshProUGUI>().text = title; 
		WBTools.FindChildByName(_bottomMessage, "Message").GetComponent<TextMeshProUGUI>().text = message;
	}

	protected void _HandleMovedIn() {
		string rankType = string.Empty;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		// Ranks 1 to 4 pick a placing text and -1 picks the forfeit text; any other rank, or no
		// own rank, leaves the message title empty.
		if (_ownPlayerRank != null) {
			if (_ownPlayerRank.rank != -1) {
				if (_ownPlayerRank.rank == 1) {
					rankType = LanguageManager.instance.GetById("LEVEL_UPDATE_RANK_1ST"); 
				}
				if (_ownPlayerRank.rank == 2) {
					rankType = LanguageManager.instance.GetById("LEVEL_UPDATE_RANK_2ND"); 				
				}
				if (_ownPlayerRank.rank == 3) {
					rankType = LanguageManager.instance.GetById("LEVEL_UPDATE_RANK_3RD"); 				
				}
				if (_ownPlayerRank.rank == 4) {
					rankType = LanguageManager.instance.GetById("LEVEL_UPDATE_RANK_4TH"); 				
				}
			} else {
				rankType = LanguageManager.instance.GetById("LEVEL_UPDATE_FORFEIT"); 
			}
		}

		if (_updateExperience) {
			string experience = _experienceEarned.ToString();
			// Positive amounts get a plus sign, others keep their own sign: 25 shows as +25, 0 as
			// 0, -10 as -10.
			if (_experienceEarned > 0) {
				experience = "+" + experience;
			}
			parameters.Add("{xp}", experience);
			string xpText = LanguageManager.instance.GetById("LEVEL_UPDATE_EXPERIENCE", parameters);
			string soundToPlay = null;
			// Compares total experience before and after, not the earned amount, to choose the
			// positive or negative layout and sound. The gain sound name is EXPERIENCE_GAINED
			// followed by the category for the rank and startup player count; a loss appends -1.
			if (_experience > _previousExperience) {
				_ShowBottomMessage("LEVEL_UPDATE_POPUP_BOTTOM_MESSAGE", rankType, xpText, _EXPERIENCE_MESSAGE_DELAY);
				soundToPlay = AudioName.EXPERIENCE_GAINED + PlayerLevelManager.GetExperienceCategory(_ownPlayerRank.rank, _playersAtStartup.Count);
			} else {
				_ShowBottomMessage("LEVEL_UPDATE_POPUP_BOTTOM_MESSAGE_NEGATIVE", rankType, xpText, _EXPERIENCE_MESSAGE_DELAY);
				soundToPlay = AudioName.EXPERIENCE_GAINED + -1;
			}

			_levelRankInfo.SetProgress(_previousLevelProgress, _levelProgress, _PROGRESS_BAR_ANIMATION_DELAY, soundToPlay);
		} else {
			// With no experience update there is no bar to wait for, so the closing timer starts
			// right away.
			_HandleLevelUpdateComplete();
		}
	}

	protected void _HandleLevelUpdateComplete() {
		_timer = new Timer(_POPUP_FINAL_TIMER, true);
		_timer.complete += _HandleTimerComplete;
	}

	protected void _HandleTimerComplete(Timer obj) {
		// Unsubscribes before Close so the timer closes the popup only once.
		_timer.complete -= _HandleTimerComplete;
		Close();
	}

	protected void _HandleShownLevelChanged(float previousLevel, float newLevel) {
		// The shown level is a float and its floor names the level, so 5.7 gives level 5's name. A
		// rise plays the level-up sound and message, anything else the level-down ones.
		int newIntegerLevel = Mathf.FloorToInt(newLevel);
		if (previousLevel < newLevel) {
			new LocalAudioEffect(AudioName.LEVEL_UP, 1, 0, 1, false, false, true).Start();
			_ShowBottomMessage("LEVEL_UPDATE_POPUP_BOTTOM_MESSAGE", LanguageManager.Gets("LEVEL_UPDATE_LEVEL_UP"), PlayerLevelManager.instance.GetLevelName(newIntegerLevel), 0);
		} else {
			new LocalAudioEffect(AudioName.LEVEL_DOWN, 1, 0, 1, false, false, true).Start();
			_ShowBottomMessage("LEVEL_UPDATE_POPUP_BOTTOM_MESSAGE_NEGATIVE", LanguageManager.Gets("LEVEL_UPDATE_LEVEL_DOWN"), PlayerLevelManager.instance.GetLevelName(newIntegerLevel), 0);
		}
	}
}

public class PlayerRankItem : ICleanup, IUpdatable {
	public GameObject skin;
	protected const int _NO_AVATAR_MARGIN = -50;
	protected NetPlayer _player;
	protected AvatarComponent _avatarComponent;

	public PlayerRankItem(GameObject parent, NetPlayerAtStartup netPlayerAtStartup, PlayerRankStruct playerRank, bool isSelf) {

		// A null rank marks a startup player with no live NetPlayer: the offline prefab shows only
		// a localised message, and no avatar or level listener is set up.
		if (playerRank == null) {
			skin = ResourceManager.instance.InstantiateByName("LEVEL_UPDATE_PLAYER_RANK_ITEM_OFFLINE", Vector3.zero, parent);
			Dictionary<string, string> parameters = new Dictionary<string, string>() {
									{
				"{username}", netPlayerAtStartup.username
									}
							};
			WBTools.FindChildByName(skin, "Offline/OfflineMessage").GetComponent<TextMeshProUGUI>().text = LanguageManager.instance.GetById("PLAYER_INFO_ITEM_PLAYER_OFFLINE", parameters);
		} else {
			if (isSelf) {
				skin = ResourceManager.instance.InstantiateByName("LEVEL_UPDATE_PLAYER_RANK_ITEM_SELF", Vector3.zero, parent);
			} else {
				skin = ResourceManager.instance.InstantiateByName("LEVEL_UPDATE_PLAYER_RANK_ITEM", Vector3.zero, parent);
			}
			_avatarComponent = AvatarComponentFactory.CreateAvatar(WBTools.FindChildByName(skin, "Avatar"));
			Steamworks.CSteamID steamId = new Steamworks.CSteamID(netPlayerAtStartup.steamId);
			// The Steam avatar is loaded only for a non-Nil ID; no later ID change is waited for
			// here.
			if (steamId != Steamworks.CSteamID.Nil) {
				_avatarComponent.LoadAvatar(steamId);
			}

			GameObject rankText = WBTools.FindChildByName(skin, "Rank");
			GameObject medalContainer = WBTools.FindChildByName(skin, "MedalContainer");
			// Ranks above 3 show ordinal text from AddOrdinal. Ranks 1 to 3 hide the text and show
			// only the matching medal, so rank 2 enables Rank2 and disables Rank1 and Rank3. Rank
			// -1 also falls into this branch and ends with neither text nor medal.
			if (playerRank.rank > 3) {
				rankText.GetComponent<TextMeshProUGUI>().text = NumberUtil.AddOrdinal(playerRank.rank);
				medalContainer.SetActive(false);
			} else {
				rankText.SetActive(false);
				for (int i = 1; i <= 3; i ++) {
					WBTools.FindChildByName(medalContainer, "Rank" + i).SetActive(i == playerRank.rank);
				}
			}

			GameObject containerGo = WBTools.FindChildByName(skin, "AvatarContainer");
			ResourceManager.instance.InstantiateByName("PLAYER_OVERVIEW_AVATAR_" + netPlayerAtStartup.wizardId, Vector3.zero, containerGo);

			GameObject name = WBTools.FindChildByName(skin, "PlayerName");
			name.GetComponent<TextMeshProUGUI>().text = netPlayerAtStartup.username;

			GameObject experience = WBTools.FindChildByName(skin, "Experience");
			// Experience of 0 or more shows with a plus, so 0 shows +0; the -1 default hides the
			// label.
			if (playerRank.experience >= 0) {
				experience.GetComponent<TextMeshProUGUI>().text = "+" + playerRank.experience;
			} else {
				experience.SetActive(false);
			}

			_player = netPlayerAtStartup.netPlayer;
			if (_player != null) {
				// The level label follows the live player's level changes and is filled once right
				// away.
				_player.levelChanged += _HandleLevelChanged;
				_HandleLevelChanged();
			}
		}
	}

	public void Cleanup() {
		if (_player != null) {
			_player.levelChanged -= _HandleLevelChanged;
		}
		if (_avatarComponent != null) {
			_avatarComponent.Cleanup();
		}
	}

	public void Update() {
		if (_avatarComponent != null) {
			_avatarComponent.Update();
		}
	}

	protected void _HandleLevelChanged() {
		WBTools.FindChildByName(skin, "Level").GetComponent<TextMeshProUGUI>().text = PlayerLevelManager.instance.GetLevelName(_player.level);
	}
}

/// <summary>
/// A rank of -1 selects the left-game title and forfeit text, and an experience of -1 hides the
/// row's experience label.
/// </summary>
public class PlayerRankStruct {
	public NetPlayer player;
	public int rank = -1;
	public int experience = -1;

	public PlayerRankStruct(NetPlayer playerIn, int rankIn = -1, int experienceIn = -1) {
		player = playerIn;
		rank = rankIn;
		experience = experienceIn;
	}
}
