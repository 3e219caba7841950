/*
 * Shows a cup tournament's standings as one row per player, with medals for each match result, a
 * decorated title and a background sized to the target score and player count. The constructor
 * sizes the panel and calls _UpdateView, which builds a TournamentResultsItem per player and
 * queues delays, medal effects the items request, and an optional winner effect on a shared
 * EffectRunner. A per-frame UpdateHandler drives that runner and every item, and calls
 * _HandleEffectRunnerDone once the queue first empties. CONTINUE input is accepted only after the
 * open animation has finished and the runner is idle; it raises the next event once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;

public abstract class AbstractTournamentResultsPopup : BasePopup {
    /// <summary>
    /// Layout sizes in pixels: each player row is _ITEM_SPACING tall, each medal slot after the
    /// first widens the background by _MEDAL_SEPARATION, and the paddings form the base width and
    /// the extra height around the rows.
    /// </summary>
    const int _ITEM_SPACING = 98;
    const int _MEDAL_SEPARATION = 47;
    const int _PADDING_X = 455;
    const int _ADDITIONAL_PADDING_X = 35;
    const int _PADDING_Y = 180;

    /// <summary>
    /// Keyed by player id (net player id or controller id), in sorted creation order; subclasses
    /// read its count to tell whether the view has been built.
    /// </summary>
    protected Dictionary<string, TournamentResultsItem> _tournamentResultItems;
    Dictionary<string, List<PlayerMatchResult>> _tournamentResults;
    List<string> _controllerIds;
    int _targetScore;
    GameObject _playerInfo;
    protected GameObject _confirmButton;
    protected EffectRunner _effectRunner;
    UpdateHandler _updateHandler;
    List<int> _wizardIds;
    /// <summary>
    /// When null, no winner effect is queued and every item is built with its last flag false.
    /// </summary>
    string _winningControllerId;
    string _cupType;
    /// <summary>
    /// Set by _HandleUpdate the first time the effect runner is idle and never cleared, so
    /// _HandleEffectRunnerDone runs at most once per popup, even if _UpdateView later rebuilds the
    /// rows.
    /// </summary>
    bool _animationCompleted;

    List<NetPlayerAtStartup> _netPlayers;

    public event Action next;

    public AbstractTournamentResultsPopup(List<NetPlayerAtStartup> netPlayers, List<string> controllerIds, Dictionary<string, List<PlayerMatchResult>> tournamentResults, int targetTally, string cupType, List<int> wizardIds, string winningControllerId) : base("TOURNAMENT_RESULTS_POPUP", true) {

        _netPlayers = netPlayers;
        _controllerIds = controllerIds;
        _tournamentResults = tournamentResults;
        _targetScore = targetTally;
        _wizardIds = wizardIds;
        _winningControllerId = winningControllerId;
        _cupType = cupType;

        _effectRunner = new EffectRunner();
        _tournamentResultItems = new Dictionary<string, TournamentResultsItem>();

        // A separate MonoBehaviour object supplies the per-frame tick; Cleanup unsubscribes and
        // destroys it.
        _updateHandler = WBTools.CreateMonoBehaviourObject<UpdateHandler>();
        _updateHandler.update += _HandleUpdate;

        // Add container background panel
        _playerInfo = WBTools.FindChildByName(_container, "PlayerInfo");
        _confirmButton = WBTools.FindChildByName(_playerInfo, "ConfirmButton");

        UILanguageLabel messageLabel = WBTools.FindChildByName(_playerInfo, "Title").GetComponent<UILanguageLabel>();
        messageLabel.languageID = "CUP_" + _cupType;

        string decoName = "CUP_DECO_" + _cupType;
        GameObject deco1 = Singleton<ResourceManager>.instance.InstantiateByName(decoName, Vector3.zero, WBTools.FindChildByName(_container, "PlayerInfo/DecoContainerRight"));
        GameObject deco2 = Singleton<ResourceManager>.instance.InstantiateByName(decoName, Vector3.zero, WBTools.FindChildByName(_container, "PlayerInfo/DecoContainerLeft"));
        deco1.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        deco2.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

        Image bgImage = _playerInfo.GetComponent<Image>();
        // One medal slot per point of the target score; for example a target of 5 gives 4 * 47 +
        // 455 = 643, or 608 after the local-play reduction below.
        int bgWidth = (_targetScore - 1) * _MEDAL_SEPARATION + _PADDING_X;

        if (_netPlayers == null || _netPlayers.Count == 0) {
            // When there are no net players, we're doing this for the Versus => Tournament screen. There are no username fields filling up that space, 
            // so we need to subtract the difference
            bgWidth -= _ADDITIONAL_PADDING_X;
        }

        // Height grows with the number of result entries, for example 4 entries give 4 * 98 + 180
        // = 572.
        bgImage.rectTransform.sizeDelta = new Vector2(bgWidth, _tournamentResults.Count * _ITEM_SPACING + _PADDING_Y);

        // Runs from the constructor, so the virtual _GetAnimateMedals is called before any
        // subclass constructor body has run.
        _UpdateView();
    }

    public override void Cleanup() {

        base.Cleanup();
        DoTweenUtil.CleanupTweens(this);

        if (_effectRunner != null) {
            _effectRunner.Cleanup();
        }

        if (_updateHandler != null) {
            _updateHandler.update -= _HandleUpdate;
            GameObject.Destroy(_updateHandler.gameObject);
        }

        foreach (TournamentResultsItem item in _tournamentResultItems.Values) {
            item.requestEffect -= _HandleMedalAnimationRequest;
            item.Cleanup();
        }

        if (_inputLayer != null) {
            _inputLayer.action -= _HandleInput;
        }
    }

    protected void _UpdateView() {
        bool animateMedals = _GetAnimateMedals();

        // Items from an earlier build are cleaned up and dropped, so the view can be rebuilt
        // without duplicate rows or duplicate dictionary keys.
        if (_tournamentResultItems != null) {
            foreach (TournamentResultsItem item in _tournamentResultItems.Values) {
                item.Cleanup();
            }
            _tournamentResultItems.Clear();
        }

        _confirmButton.SetActive(false);

        GameObject resultsItemContainer = WBTools.FindChildByName(_playerInfo, "ResultsItemContainer");

        // In local play rows come from controller ids; in network play they come from the startup
        // net players in their list order.
        List<string> originalItemIds;
        if (_netPlayers == null || _netPlayers.Count == 0)
            originalItemIds = new List<string>(_controllerIds);
        else {
            originalItemIds = new List<string>();
            foreach (NetPlayerAtStartup netPlayer in _netPlayers) {
                originalItemIds.Add(netPlayer.id);
            }
        }

        // The sorted copy sets only the order in which items are created and their effects are
        // queued, while idx (the position in the unsorted list) sets the row position, wizard id,
        // and net player lookup.
        List<string> itemIds = new List<string>(originalItemIds);
        itemIds.Sort(_SortTournamentResults);

        if (animateMedals) {
            // A one-second pause before the first medal animation starts.
            _effectRunner.AddEffect(new DelayEffect(1f));
        }

        for (int i = 0; i < itemIds.Count; ++i) {
            string itemId = itemIds[i];
            int idx = originalItemIds.IndexOf(itemId);

            List<PlayerMatchResult> results = null;
            // A player without recorded results still gets a row, built from an empty list.
            if (_tournamentResults.ContainsKey(itemId)) {
                results = _tournamentResults[itemId];
            }
            else {
                results = new List<PlayerMatchResult>();
            }

            string username;
            bool isConnected = true;
            ulong steamId = 0;

            if (_netPlayers == null || _netPlayers.Count == 0) {
                username = MonoBehaviourSingleton<UserManager>.instance.currentUser.username;
                // Local players all share the signed-in username, so every one after the first
                // gets its index appended, for example index 2 gives "name (2)".
                if (idx > 0) {
                    username += " (" + idx + ")";
                }
            } else {
                // A startup entry whose live net player is null counts as disconnected, keeps a
                // Steam id of 0 and has its medal animation switched off.
                if (_netPlayers[idx].netPlayer == null) {
                    isConnected = false;
                } else {
                    steamId = _netPlayers[idx].steamId;
                }
                username = _netPlayers[idx].username;
            }

            bool itemAnimateMedals = animateMedals && isConnected;

            TournamentResultsItem item;
            if (_netPlayers == null || _netPlayers.Count == 0)
                item = new TournamentResultsItem(resultsItemContainer, itemAnimateMedals, _wizardIds[idx], results, _targetScore, username, _cupType, isConnected, null, _winningControllerId != null);
            else
                item = new TournamentResultsItem(resultsItemContainer, itemAnimateMedals, _wizardIds[idx], results, _targetScore, username, _cupType, isConnected, steamId, _winningControllerId != null);

            // Subscribed before Init, so any effect the item requests during Init is queued on the
            // shared runner in sorted order.
            item.requestEffect += _HandleMedalAnimationRequest;
            item.Init();

            _tournamentResultItems.Add(itemId, item);

            // Placed by original index, not by sorted position, so row order on screen matches the
            // player list.
            _PlaceItem(item, idx);

            if (itemAnimateMedals) {
                // Gives each animated row 0.75 seconds before the next row's effects start.
                _effectRunner.AddEffect(new DelayEffect(0.75f));
            }
        }

        if (animateMedals && _winningControllerId != null) {
            // The winning id must be one of the item ids; otherwise the dictionary lookup throws.
            _effectRunner.AddEffect(new ShowTournamentWinnerEffect(_tournamentResultItems[_winningControllerId]));
        }
    }

    protected virtual bool _GetAnimateMedals() {
        return true;
    }

    void _PlaceItem(TournamentResultsItem item, int index) {
        item.skin.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -index * _ITEM_SPACING);
    }

    protected void _OnNext() {
        if (next != null) {
            next();
        }
    }

    /// <summary>
    /// Orders players for animation: ids with no results go last, players with an empty result list
    /// go first, a player whose latest match rank is 4 goes last, and otherwise a higher latest
    /// rank value comes first.
    /// </summary>
    int _SortTournamentResults(string A, string B) {
        if (!_tournamentResults.ContainsKey(A)) {
            return 1;
        }

        if (!_tournamentResults.ContainsKey(B)) {
            return -1;
        }

        List<PlayerMatchResult> resultsA = _tournamentResults[A];
        List<PlayerMatchResult> resultsB = _tournamentResults[B];

        if (resultsA.Count == 0) {
            return -1;
        }

        if (resultsB.Count == 0) {
            return 1;
        }

        if (resultsA[resultsA.Count - 1].rank == 4) {
            return 1;
        }

        if (resultsB[resultsB.Count - 1].rank == 4) {
            return -1;
        }

        PlayerMatchResult resultA = resultsA[resultsA.Count - 1];
        // Negating the comparison reverses it; for example latest ranks 2 and 1 give CompareTo 1,
        // negated to -1, so A comes first.
        return -resultA.rank.CompareTo(resultsB[resultsB.Count - 1].rank);
    }

    protected virtual void _HandleUpdate() {
        _effectRunner.Update();

        foreach (TournamentResultsItem item in _tournamentResultItems.Values) {
            item.Update();
        }

        // Fires only once, the first time the runner is idle, which may be as soon as the first
        // frame if nothing was queued.
        if (!_effectRunner.busy && !_animationCompleted) {
            _animationCompleted = true;
            _HandleEffectRunnerDone();
        }
    }

    protected virtual void _HandleEffectRunnerDone() {

    }

    void _HandleMedalAnimationRequest(AbstractEffect effect) {
        _effectRunner.AddEffect(effect);
    }

    /// <summary>
    /// Input is hooked up only after the open animation completes, so CONTINUE cannot be handled
    /// while the popup is still appearing.
    /// </summary>
    protected override void _HandleInComplete() {
        if (_inputLayer != null) {
            _inputLayer.action += _HandleInput;
        }

        base._HandleInComplete();
    }

    protected void _HandleInput(string id, float value) {
        // Ignored while effects are still playing; after the first accepted press the handler
        // unsubscribes, so next fires once.
        if (!_effectRunner.busy && id == "CONTINUE" && value > 0) {
            _OnNext();

            if (_inputLayer != null) {
                _inputLayer.action -= _HandleInput;
            }
        }
    }
}
