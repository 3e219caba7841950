/*
 * Builds and animates one player's row on a tournament results screen. The constructor only stores
 * settings and spawns the row prefab. Init fills in either the online layout or the offline layout
 * with just the name; the online layout has a name, a wizard portrait, a row of target-score dots,
 * medals for each match ranking and an optional Steam avatar. Animated medals are not played here
 * but handed out through requestEffect, so a subscriber that queues them controls the pacing; with
 * no subscriber they are dropped. ShowWinner spawns a trophy whose animation event raises
 * showWinnerComplete.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TMPro;
using Steamworks;

public class TournamentResultsItem : IUpdatable {

    /// <summary>
    /// Horizontal spacing between slots: slot n sits at x = n * 47 in the medal container.
    /// </summary>
    private const int _MEDAL_SEPARATION = 47;

    private const string _TROPHY_IN_END = "TROPHY_IN_END";

    public GameObject skin;

    private int _targetScore;

    private GameObject _medalContainer;

    private List<PlayerMatchResult> _rankings;

    private string _playerName;

    private int _wizardId;

    /// <summary>
    /// Count of medals that overflow past the target score, shown as a "+N" label.
    /// </summary>
    private int _overtimeMedals;

    private TextMeshProUGUI _overtimeLabel;

    private string _cupType;

    private bool _cupWon;

    private bool _online;

    private bool _animateMedals;

    private GameObject _trophy;

    /// <summary>
    /// Either null, meaning no avatar, or a value convertible to a 64-bit Steam user id.
    /// </summary>
    private object _userData;

    private AvatarComponent _avatarComponent;

    public TournamentResultsItem(GameObject parent, bool animateMedals, int wizardId, List<PlayerMatchResult> rankings, int targetScore, string playerName, string cupType, bool online, object userData, bool cupWon = false) {

        _animateMedals = animateMedals;

        _targetScore = targetScore;

        _playerName = playerName;

        _rankings = rankings;

        _wizardId = wizardId;

        _cupType = cupType;

        _cupWon = cupWon;

        _online = online;

        _userData = userData;

        this.skin = ResourceManager.instance.InstantiateByName("TOURNAMENT_RESULTS_ITEM", Vector3.zero, parent);

    }

    // events
    public event Action<AbstractEffect> requestEffect;
    public event Action showWinnerComplete;

    // init
    public virtual void Init() {
        if(_online) {
            WBTools.FindChildByName(this.skin, "Offline").SetActive(false);

            this._overtimeLabel = WBTools.FindChildByName(this.skin, "Online/OvertimeLabel").GetComponent<TextMeshProUGUI>();

            TextMeshProUGUI playerName = WBTools.FindChildByName(this.skin, "Online/PlayerName").GetComponent<TextMeshProUGUI>();
            playerName.text = this._playerName;

            GameObject wizardImageContainer = WBTools.FindChildByName(this.skin, "Online/ImageContainer");
            ResourceManager.instance.InstantiateByName("PLAYER_OVERVIEW_AVATAR_" + this._wizardId, Vector3.zero, wizardImageContainer);

            this._medalContainer = WBTools.FindChildByName(this.skin, "Online/MedalContainer");

            // Without an avatar, the portrait moves 50 units left and the medals move 40 units
            // left.
            if (this._userData == null) {

                RectTransform wizardImageContainerRectTransform = wizardImageContainer.GetComponent<RectTransform>();
                Vector2 wizardImageContainerAnchoredPosition = wizardImageContainerRectTransform.anchoredPosition;
                wizardImageContainerAnchoredPosition.x -= 50f;
                wizardImageContainerRectTransform.anchoredPosition = wizardImageContainerAnchoredPosition;

                RectTransform medalContainerRectTransform = this._medalContainer.GetComponent<RectTransform>();
                Vector2 medalContainerAnchoredPosition = medalContainerRectTransform.anchoredPosition;
                medalContainerAnchoredPosition.x -= 40f;
                medalContainerRectTransform.anchoredPosition = medalContainerAnchoredPosition;                
            }

            // One placeholder dot for each point of the target score; medals are drawn on top of
            // these slots.
            for(int i = 0; i < this._targetScore; i++) {
                ResourceManager.instance.InstantiateByName("TOURNAMENT_RESULTS_DOT", new Vector3(i * TournamentResultsItem._MEDAL_SEPARATION, 0f), this._medalContainer);
            }

            int tally = 0;

            // Every ranking but the last is drawn instantly, and only the most recent can animate;
            // tally carries the next free slot across calls.
            for(int i = 0; i < this._rankings.Count - 1; i++) {
                this._DrawRanking(this._rankings[i].rank, ref tally, false);
            }

            // An empty ranking list leaves only the dots.
            if(this._rankings.Count > 0) {
                this._DrawRanking(this._rankings[this._rankings.Count - 1].rank, ref tally, this._animateMedals);
            }


            if(this._userData != null) {
                GameObject avatarObject = WBTools.FindChildByName(this.skin, "Online/Avatar");
                avatarObject.SetActive(true);
                this._avatarComponent = AvatarComponentFactory.CreateAvatar(avatarObject);

                CSteamID steamId = new CSteamID(Convert.ToUInt64(this._userData));
                // The avatar loads only for a non-nil id and when the factory returned a
                // component.
                if(steamId != CSteamID.Nil && this._avatarComponent != null) {

                    _avatarComponent.LoadAvatar(steamId);
                }
            }
            else {
                WBTools.FindChildByName(this.skin, "Online/Avatar").SetActive(false);
            }
        }
        else {
            WBTools.FindChildByName(this.skin, "Online").SetActive(false);

            TextMeshProUGUI playerName = WBTools.FindChildByName(this.skin, "Offline/PlayerName").GetComponent<TextMeshProUGUI>();
            playerName.text = this._playerName;
        }
    }

    // cleanup
    public void Cleanup() {
        if(this.skin != null) {

            if(this._trophy != null) {
                this._trophy.GetComponent<AnimationEventHandler>().animationEvent -= this._HandleAnimationEvent;
            }

            GameObject.Destroy(this.skin);
        }
    }

    #region IUpdatable implementation

    public void Update() {
        if(this._avatarComponent != null) {
            this._avatarComponent.Update();
        }
    }

    #endregion IUpdatable implementation

    // ShowWinner
    public void ShowWinner() {
        // Offline rows do nothing here, so showWinnerComplete is raised only for online rows.
        if(this._online) {
            this._overtimeLabel.text = string.Empty;

            this._trophy = ResourceManager.instance.InstantiateByName("TOURNAMENT_RESULTS_TROPHY_" + this._cupType, Vector3.zero, WBTools.FindChildByName(this.skin, "Online/TrophyContainer"));
            this._trophy.GetComponent<AnimationEventHandler>().animationEvent += this._HandleAnimationEvent;
            // When the trophy animation emits TROPHY_IN_END, _HandleAnimationEvent raises
            // showWinnerComplete.
            this._trophy.GetComponent<Animator>().SetTrigger("AnimateIn");
        }
    }

    // _DrawRanking
    private void _DrawRanking(int rank, ref int tally, bool animate = false) {
        // These defaults, an empty medal with a random sound numbered 1 to 6, apply to any rank
        // outside 1 to 3.
        string resourceName = "TOURNAMENT_RESULTS_EMPTY";
        string rankingAudioName = AudioName.MEDAL_EARNED_EMPTY_ + UnityEngine.Random.Range(1, 7);
        switch(rank) {
            case 1:
            resourceName = "TOURNAMENT_RESULTS_GOLD";
            rankingAudioName = AudioName.LEVEL_UP;
            break;

            case 2:
            resourceName = "TOURNAMENT_RESULTS_SILVER";
            rankingAudioName = AudioName.MEDAL_EARNED_SILVER;
            break;

            case 3:
            resourceName = "TOURNAMENT_RESULTS_BRONZE";
            rankingAudioName = AudioName.MEDAL_EARNED_BRONZE;
            break;
        }

        // Medal count is 4 - rank: 3 for first, 2 for second, 1 for third and 0 for fourth, while
        // ranks above 4 go negative and draw nothing. On an animated fourth place without a cup
        // win, there is a 1 in 7 chance of drawing one empty medal.
        int numToDraw = 4 - rank;
        if(rank == 4 && animate && !this._cupWon) {
            if(UnityEngine.Random.Range(0, 7) == 0) {
                numToDraw = 1;
            }
        }


        // Example with target 5 and rankings 1, 2, 1: the first win fills slots 0-2 and second
        // place fills 3-4. The animated final win then overflows three times, so "+3" appears
        // after a 0.3 s pause before the first overflow.
        for(int i = numToDraw; i > 0; i--) {
            if(tally < this._targetScore) {
                GameObject medal = ResourceManager.instance.InstantiateByName(resourceName, new Vector3(tally * TournamentResultsItem._MEDAL_SEPARATION, 0f), this._medalContainer);

                if(animate) {
                    this._OnRequestEffect(new AnimateMedalEffect(medal, rankingAudioName));
                    this._OnRequestEffect(new ShakeResultsItemEffect(this.skin));
                }
                else {
                    // Instant medals lose their SpawnStars child, so only animated medals keep it.
                    GameObject.Destroy(WBTools.FindChildByName(medal, "SpawnStars"));
                }
            }
            else if(rank < 4) {
                // Past the target, only top-three ranks add overtime; an empty medal there just
                // uses a tally step.
                this._overtimeMedals++;

                if(animate) {
                    // The pause comes only before the first overflow, when tally has just reached
                    // the target.
                    if(tally == this._targetScore) {
                        this._OnRequestEffect(new DelayEffect(0.3f, true));
                    }

                    this._OnRequestEffect(new AnimateOvertimeMedalEffect(this._overtimeMedals, this._overtimeLabel, rankingAudioName));
                }
                else {
                    // The static label shows the running total, so the last overflow leaves the
                    // final count.
                    this._overtimeLabel.text = "+" + this._overtimeMedals.ToString();
                }
            }

            tally++;
        }
    }

    // _OnRequestEffect
    private void _OnRequestEffect(AbstractEffect effect) {
        if(this.requestEffect != null) {
            this.requestEffect(effect);
        }
    }

    // _OnShowWinnerComplete
    private void _OnShowWinnerComplete() {
        if(this.showWinnerComplete != null) {
            this.showWinnerComplete();
        }
    }

    // _HandleAnimationEvent
    private void _HandleAnimationEvent(string animationEvent) {
        if(animationEvent == TournamentResultsItem._TROPHY_IN_END) {
            this._OnShowWinnerComplete();
        }
    }
}
