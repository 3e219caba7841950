/*
 * Holds the data for one game-mode page of the explanation overview: title, subtitle and image
 * keys, plus a subtitle and a white and a dark magic entry for each of the easy, normal and pro
 * difficulties. Every value is set once in the constructor and is read-only afterwards.
 */
using UnityEngine;

public class ExplanationOverviewModel : SelectModel {
	public string title { get; private set; }
	public string subtitle { get; private set; }
	public string image { get; private set; }

	public bool showDifficulty { get; private set; }
	public string easySubtitle { get; private set; }
	public string normalSubtitle { get; private set; }
	public string proSubtitle { get; private set; }
	public string easyWhiteMagic { get; private set; }
	public string normalWhiteMagic { get; private set; }
	public string proWhiteMagic { get; private set; }
	public string easyDarkMagic { get; private set; }
	public string normalDarkMagic { get; private set; }
	public string proDarkMagic { get; private set; }

	/// <summary>
	/// The title doubles as the base model's id and name, so two pages with the same title share an
	/// id. Difficulty subtitles default to empty strings, while magic entries default to null.
	/// </summary>
	public ExplanationOverviewModel( string titleIn, string subtitleIn, string imageIn, bool showDifficultyIn, string easySubtitleIn = "", string easyWhiteMagicIn = null, string easyDarkMagicIn = null, string normalSubtitleIn = "", string normalWhiteMagicIn = null, string normalDarkMagicIn = null, string proSubtitleIn = "", string proWhiteMagicIn = null, string proDarkMagicIn = null ) : base( titleIn, titleIn, null ) {
		this.title = titleIn;
		this.subtitle = subtitleIn;
		this.image = imageIn;

		this.showDifficulty = showDifficultyIn;
		this.easySubtitle = easySubtitleIn;
		this.normalSubtitle = normalSubtitleIn;
		this.proSubtitle = proSubtitleIn;
		this.easyWhiteMagic = easyWhiteMagicIn;
		this.normalWhiteMagic = normalWhiteMagicIn;
		this.proWhiteMagic = proWhiteMagicIn;
		this.easyDarkMagic = easyDarkMagicIn;
		this.normalDarkMagic = normalDarkMagicIn;
		this.proDarkMagic = proDarkMagicIn;
	}
}
