/// <summary>
/// Holds one explanation's display data: title, subtitle and image keys, whether a difficulty block
/// shows, and that block's difficulty, subtitle, and white and dark magic entries. Every field is
/// set once by the constructor; the difficulty and subtitle default to empty strings and the magic
/// entries to null.
/// </summary>
public class ExplanationStruct {
	public string title { get; private set; }
	public string subtitle { get; private set; }
	public string image { get; private set; }

	public bool showDifficulty { get; private set; }
	public string difficulty { get; private set; }
	public string difficultySubtitle { get; private set; }
	public string whiteMagic { get; private set; }
	public string darkMagic { get; private set; }

	public ExplanationStruct( string titleIn, string subtitleIn, string imageIn, bool showDifficultyIn, string difficultyIn = "", string difficultySubtitleIn = "", string whiteMagicIn = null, string darkMagicIn = null ) {
		this.title = titleIn;
		this.subtitle = subtitleIn;
		this.image = imageIn;
		
		this.showDifficulty = showDifficultyIn;
		this.difficulty = difficultyIn;
		this.difficultySubtitle = difficultySubtitleIn;
		this.whiteMagic = whiteMagicIn;
		this.darkMagic = darkMagicIn;
	}
}
