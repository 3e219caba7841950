using UnityEngine;

public class ShowTournamentWinnerEffect : AbstractEffect {

    private TournamentResultsItem _item;

    public ShowTournamentWinnerEffect(TournamentResultsItem item) : base(false, null) {
        _item = item;
    }

    protected override void _Start() {
        // An offline row shows no trophy and never reports, so the effect finishes at once.
        if (!WBTools.FindChildByName(_item.skin, "Online").activeSelf) {
            _CompleteAndFinish();
            return;
        }

        _item.showWinnerComplete += _HandleShowWinnerComplete;
        _item.ShowWinner();
    }

    private void _HandleShowWinnerComplete() {
        _item.showWinnerComplete -= _HandleShowWinnerComplete;
        _CompleteAndFinish();
    }

}
