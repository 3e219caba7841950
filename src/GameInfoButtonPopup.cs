/*
 * Slides a "Message" child up from below the visible area on open, counts frame time through an
 * UpdateHandler added to the skin, and calls Close once more than five seconds have passed;
 * closing slides the message back down and finishes through _HandleOutComplete when that tween
 * ends.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class GameInfoButtonPopup : BasePopup {
	protected const int _AUTO_CLOSE_TIME = 5;

	protected UpdateHandler _updateHandler;
	protected float _time;
	protected GameObject _message;
	protected bool _open;

	public GameInfoButtonPopup() : base("GAME_INFO_BUTTON_POPUP", true, false) {
		_showCursor = false;
	}

	override public void Cleanup () {
		if (_updateHandler != null) {
			_updateHandler.update -= _HandleUpdate;
			_updateHandler = null;
		}

		base.Cleanup ();
	}

	protected override void _CreateInputLayer() {}

	override protected void _Open () {
		_open = true;
		_message = WBTools.FindChildByName(_container, "Message");
		RectTransform rect = _message.GetComponent<RectTransform>();
		Vector2 defaultPos = rect.anchoredPosition;
		// The start y is the message's own height plus the invisible border below zero, so the
		// whole rect begins off screen before it tweens back to its layout position over 0.3
		// seconds.
		rect.anchoredPosition = new Vector2(defaultPos.x, -rect.sizeDelta.y - GamePositionHelper.INVISIBLE_HEIGHT_BORDER);
		rect.DOAnchorPos(defaultPos, 0.3f, false);

		_updateHandler = skin.AddComponent<UpdateHandler>();
		_updateHandler.update += _HandleUpdate;
	}

	override protected void _Close () {
		// _open keeps a second close tween from starting when both the timer and an outside caller
		// close the popup.
		if (_open) {
			_open = false;

			RectTransform rect = _message.GetComponent<RectTransform>();
			Vector2 start = new Vector2(rect.anchoredPosition.x, -rect.sizeDelta.y - GamePositionHelper.INVISIBLE_HEIGHT_BORDER);
			rect.DOAnchorPos(start, 0.3f, false).OnComplete(_HandleOutComplete);
		}
	}

	protected void _HandleUpdate() {
		_time += Time.deltaTime;
		if (_time > _AUTO_CLOSE_TIME) {
			// Unsubscribing first stops this handler from calling Close again on later frames.
			_updateHandler.update -= _HandleUpdate;

			Close();
		}
	}
}
