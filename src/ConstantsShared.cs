/// <summary>
/// Defines groups of string, int and float constants, one class per group, with classes named for
/// achievements, input actions, audio, brick animation states, camera depths, controllers, DLC
/// codes, effect targets, effect triggers and explanations. No class has methods or instance state,
/// so callers reach every value through its class name, for example AudioName.SWOOSH. Most fields
/// are const, so their values are compiled into each caller. Some fields in AudioName and
/// ControllerId are static instead: they are read at run time and can be reassigned. The same
/// member name appears in several classes with different values, so the class qualifier decides
/// which value is meant.
/// </summary>
public class AchievementName {

	/// <summary>
	/// Each value spells the same text as its identifier, except NINETY_NINE_BRICKS_PUZZLE. Code
	/// that stores or compares these ids sees only the value. Renaming an identifier therefore
	/// leaves stored or compared ids unchanged, while editing a value changes them.
	/// </summary>
	public const string GRAND_MASTER_WIZARD = "GRAND_MASTER_WIZARD";
	public const string MATCH_WINNER = "MATCH_WINNER";
	public const string BRICK_STACKER = "BRICK_STACKER";
	public const string TRICKSTER = "TRICKSTER";
	public const string ARCHITECT = "ARCHITECT";
	public const string SAVE_SOME_ROOM = "SAVE_SOME_ROOM";
	public const string BIGGER_THAN_MAGIC = "BIGGER_THAN_MAGIC";
	public const string YOU_STAY_THERE = "YOU_STAY_THERE";
	public const string ALLROUND_MAGICIAN = "ALLROUND_MAGICIAN";
	public const string BABY_STEPS = "BABY_STEPS";
	public const string DOING_GOOD = "DOING_GOOD";
	public const string ON_THE_RIGHT_TRACK = "ON_THE_RIGHT_TRACK";
	public const string CLOSE_CALL = "CLOSE_CALL";
	public const string SHOW_OFF = "SHOW_OFF";
	public const string CUP_WINNER = "CUP_WINNER";
	public const string ALMOST_THERE = "ALMOST_THERE";
	public const string IN_THE_MOONLIGHT = "IN_THE_MOONLIGHT";
	public const string SURVIVOR = "SURVIVOR";
	public const string THINK_FAST = "THINK_FAST";
	public const string NINETY_NINE_BRICKS = "NINETY_NINE_BRICKS";
	/// <summary>
	/// The value carries a longer suffix than the identifier. Any comparison or lookup matches the
	/// value shown, not the text NINETY_NINE_BRICKS_PUZZLE.
	/// </summary>
	public const string NINETY_NINE_BRICKS_PUZZLE = "NINETY_NINE_BRICKS_PUZZLEBRICKS";
	public const string NO_NEED_TO_ROTATE = "NO_NEED_TO_ROTATE";
	public const string GREEN_FINGERS = "GREEN_FINGERS";
	public const string MODE_MASTER = "MODE_MASTER";
	public const string PERFECT_START = "PERFECT_START";
	public const string BARE_BONES = "BARE_BONES";
	public const string SPEED_PRECISION = "SPEED_PRECISION";
	public const string MASTER_WIZARD = "MASTER_WIZARD";
	public const string ULTIMATE_WIZARD = "ULTIMATE_WIZARD";
	public const string LIKE_A_GLOVE = "LIKE_A_GLOVE";

}

public class ActionName {

	/// <summary>
	/// Every value equals its identifier. UP, DOWN, LEFT and RIGHT are separate strings from
	/// MOVE_LEFT, MOVE_RIGHT, NUDGE_LEFT and NUDGE_RIGHT, so a check against one never matches the
	/// other.
	/// </summary>
	public const string HORIZONTAL = "HORIZONTAL";
	public const string VERTICAL = "VERTICAL";
	public const string MOVE_LEFT = "MOVE_LEFT";
	public const string MOVE_RIGHT = "MOVE_RIGHT";
	public const string NUDGE_LEFT = "NUDGE_LEFT";
	public const string NUDGE_RIGHT = "NUDGE_RIGHT";
	public const string ROTATE_LEFT = "ROTATE_LEFT";
	public const string ROTATE_RIGHT = "ROTATE_RIGHT";
	public const string DROP_DOWN = "DROP_DOWN";
	public const string ACTIVATE_SPELL = "ACTIVATE_SPELL";
	/// <summary>
	/// This value begins with the text of ACTIVATE_SPELL. A StartsWith(ACTIVATE_SPELL) test matches
	/// both constants, while an equality test matches only one.
	/// </summary>
	public const string ACTIVATE_SPELL_DARK = "ACTIVATE_SPELL_DARK";
	public const string BACK = "BACK";
	public const string CONTINUE = "CONTINUE";
	public const string RETRY = "RETRY";
	public const string START_GAME = "START_GAME";
	public const string START_AUTO_BUILD = "START_AUTO_BUILD";
	public const string ANY_BUTTON = "ANY_BUTTON";
	public const string UP = "UP";
	public const string DOWN = "DOWN";
	public const string LEFT = "LEFT";
	public const string RIGHT = "RIGHT";
	public const string PAUSE = "PAUSE";
	public const string PLAYER_OVERVIEW = "PLAYER_OVERVIEW";
	public const string OPEN_STORE = "OPEN_STORE";
	public const string NEXT = "NEXT";
	public const string PREVIOUS = "PREVIOUS";
	public const string INVITE = "INVITE";

}

public class AudioName {

	/// <summary>
	/// Music and ambience values keep their identifier as text. Most short effects gain an SFX_
	/// lead, for example MENU_CRUMBLE holds SFX_MENU_CRUMBLE. TROPHY, BRICK_LOST, the speech lines
	/// and the two stingers carry no lead, so a value has to be read here rather than derived from
	/// the identifier.
	/// </summary>
	public const string MUSIC_SURVIVAL = "MUSIC_SURVIVAL";
	public const string MUSIC_RACE = "MUSIC_RACE";
	public const string MUSIC_RACE_PRO = "MUSIC_RACE_PRO";
	public const string MUSIC_PUZZLE = "MUSIC_PUZZLE";
	public const string MUSIC_MENU_1 = "MUSIC_MENU_1";
	public const string MUSIC_MENU_2 = "MUSIC_MENU_2";
	public const string MUSIC_WIN = "MUSIC_WIN";
	public const string MUSIC_LOSE = "MUSIC_LOSE";
	public const string AMBIENCE_WIND = "AMBIENCE_WIND";
	public const string AMBIENCE_BREEZE = "AMBIENCE_BREEZE";
	public const string AMBIENCE_WATER = "AMBIENCE_WATER";
	public const string AMBIENCE_GHOSTS = "AMBIENCE_GHOSTS";
	public const string AMBIENCE_STORM = "AMBIENCE_STORM";
	public const string AMBIENCE_MENU = "AMBIENCE_MENU";
	public const string MENU_CRUMBLE = "SFX_MENU_CRUMBLE";
	public const string BRICK_FALL_ = "SFX_BRICK_FALL_";
	public const string SWOOSH = "SFX_SWOOSH";
	public const string WINNER = "SFX_WINNER";
	public const string GAME_START = "SFX_GAME_START";
	public const string GAME_START_2 = "SFX_GAME_START_2";
	/// <summary>
	/// Both the identifier and the value begin with an underscore. The value does not start with
	/// SFX_, so a StartsWith("SFX_") test does not match it.
	/// </summary>
	public const string _START_STINGER = "_SFX_START_STINGER";
	public const string MENU_CONFIRM = "SFX_MENU_CONFIRM";
	public const string MENU_CANCEL = "SFX_MENU_CANCEL";
	public const string TROPHY = "TROPHY";
	/// <summary>
	/// Several values below also end in an underscore, and joining text to them gives longer names.
	/// For example, BRICK_PLACED_ plus HEAVY yields exactly the value of BRICK_PLACED_HEAVY on the
	/// next line.
	/// </summary>
	public const string BRICK_PLACED_ = "SFX_BRICK_PLACED_";
	public const string BRICK_PLACED_HEAVY = "SFX_BRICK_PLACED_HEAVY";
	/// <summary>
	/// Holds the same text as EffectTriggerName.BRICK_LOST, so the two compare equal as strings.
	/// AudioName.ROOF_PLACED and AudioName.PICKUP_SPELL, by contrast, differ from their
	/// EffectTriggerName namesakes by the SFX_ lead.
	/// </summary>
	public const string BRICK_LOST = "BRICK_LOST";
	public const string BRICK_SPAWN = "SFX_BRICK_SPAWN";
	public const string BRICK_ROTATE = "SFX_BRICK_ROTATE";
	public const string BRICK_MOVE = "SFX_BRICK_MOVE";
	public const string BRICK_NUDGE = "SFX_BRICK_NUDGE";
	public const string CAST_LIGHT_MAGIC_1 = "SFX_CAST_LIGHT_MAGIC_1";
	public const string CAST_LIGHT_MAGIC_2 = "SFX_CAST_LIGHT_MAGIC_2";
	public const string CAST_DARK_MAGIC = "SFX_CAST_DARK_MAGIC";
	public const string CAST_DARK_MAGIC_INTENSE = "SFX_CAST_DARK_MAGIC_INTENSE";
	/// <summary>
	/// The value is only the shared SFX_CAST_ lead, not the identifier's text. Adding DARK_MAGIC to
	/// it gives the value of CAST_DARK_MAGIC, and adding LIGHT_MAGIC_1 gives CAST_LIGHT_MAGIC_1.
	/// </summary>
	public const string CAST_BEAM = "SFX_CAST_";
	public const string PICKUP_SPELL = "SFX_PICKUP_SPELL";
	public const string BRICK_ZAPPED_1 = "SFX_BRICK_ZAPPED_1";
	public const string BRICK_ZAPPED_2 = "SFX_BRICK_ZAPPED_2";
	public const string IVY_1 = "SFX_IVY_1";
	public const string IVY_2 = "SFX_IVY_2";
	public const string IVY_3 = "SFX_IVY_3";
	public const string IVY_4 = "SFX_IVY_4";
	public const string CHAIN_1 = "SFX_CHAIN_1";
	public const string CHAIN_2 = "SFX_CHAIN_2";
	public const string CHAIN_3 = "SFX_CHAIN_3";
	public const string CHAIN_4 = "SFX_CHAIN_4";
	public const string SKELETON_ATTACK_1 = "SFX_SKELETON_ATTACK_1";
	public const string SKELETON_ATTACK_2 = "SFX_SKELETON_ATTACK_2";
	public const string SKELETON_ATTACK_3 = "SFX_SKELETON_ATTACK_3";
	public const string SKELETON_ATTACK_4 = "SFX_SKELETON_ATTACK_4";
	public const string SKELETON_BITE_1 = "SFX_SKELETON_BITE_1";
	public const string SKELETON_BITE_2 = "SFX_SKELETON_BITE_2";
	public const string GRAS_GROW_1 = "SFX_GRAS_GROW_1";
	public const string GRAS_GROW_2 = "SFX_GRAS_GROW_2";
	public const string GRAS_GROW_3 = "SFX_GRAS_GROW_3";
	public const string GRAS_GROW_4 = "SFX_GRAS_GROW_4";
	public const string LARGE_BRICK = "SFX_LARGE_BRICK";
	/// <summary>
	/// Appending a digit from 1 to 5 to this value reproduces PETRIFY_1 to PETRIFY_5 below. Any
	/// other digit forms a string that none of these constants hold.
	/// </summary>
	public const string PETRIFY_ = "SFX_PETRIFY_";
	public const string PETRIFY_1 = "SFX_PETRIFY_1";
	public const string PETRIFY_2 = "SFX_PETRIFY_2";
	public const string PETRIFY_3 = "SFX_PETRIFY_3";
	public const string PETRIFY_4 = "SFX_PETRIFY_4";
	public const string PETRIFY_5 = "SFX_PETRIFY_5";
	public const string BUBBLE = "SFX_BUBBLE";
	public const string BUBBLE_POP = "SFX_BUBBLE_POP";
	public const string SPAWN_MYSTERY_BRICK = "SFX_SPAWN_MYSTERY_BRICK";
	/// <summary>
	/// Unlike the three BRICK_PLACED_PIANO_ entries, this prefix has no numbered siblings here.
	/// Those entries begin with SFX_BRICK_PLACED_PIANO_, not with this text.
	/// </summary>
	public const string BRICK_ROTATED_PIANO_ = "SFX_BRICK_ROTATED_PIANO_";
	public const string BRICK_PLACED_PIANO_1 = "SFX_BRICK_PLACED_PIANO_1";
	public const string BRICK_PLACED_PIANO_2 = "SFX_BRICK_PLACED_PIANO_2";
	public const string BRICK_PLACED_PIANO_3 = "SFX_BRICK_PLACED_PIANO_3";
	public const string SPAWN_MINIBASE = "SFX_SPAWN_MINIBASE";
	public const string AUTO_ROTATE_START = "SFX_AUTO_ROTATE_START";
	public const string AUTO_ROTATE_1 = "SFX_AUTO_ROTATE_1";
	public const string AUTO_ROTATE_2 = "SFX_AUTO_ROTATE_2";
	public const string AUTO_ROTATE_3 = "SFX_AUTO_ROTATE_3";
	public const string AUTO_BUILD = "SFX_AUTO_BUILD";
	public const string BRICK_PLACED_AUTO_1 = "SFX_BRICK_PLACED_AUTO_1";
	public const string BRICK_PLACED_AUTO_2 = "SFX_BRICK_PLACED_AUTO_2";
	public const string BRICK_PLACED_AUTO_3 = "SFX_BRICK_PLACED_AUTO_3";
	public const string BRICK_PLACED_AUTO_4 = "SFX_BRICK_PLACED_AUTO_4";
	public const string BRICK_PLACED_AUTO_5 = "SFX_BRICK_PLACED_AUTO_5";
	public const string SPAWN_BALLOON = "SFX_SPAWN_BALLOON";
	public const string BALLOON_COLLISION = "SFX_BALLOON_COLLISION";
	public const string BALLOON_DOWN_1 = "SFX_BALLOON_DOWN_1";
	public const string BALLOON_DOWN_2 = "SFX_BALLOON_DOWN_2";
	public const string SPAWN_ICE_BRICK = "SFX_SPAWN_ICE_BRICK";
	public const string BRICK_PLACED_ICE_1 = "SFX_BRICK_PLACED_ICE_1";
	public const string BRICK_PLACED_ICE_2 = "SFX_BRICK_PLACED_ICE_2";
	public const string BRICK_PLACED_ICE_3 = "SFX_BRICK_PLACED_ICE_3";
	public const string BRICK_PLACED_ICE_4 = "SFX_BRICK_PLACED_ICE_4";
	public const string SPAWN_LIFE = "SFX_SPAWN_LIFE";
	public const string LIFE = "SFX_LIFE";
	public const string FAST_BRICKS = "SFX_FAST_BRICKS";
	public const string FAST_BRICK_LOOP = "SFX_FAST_BRICK_LOOP";
	public const string SPAWN_MIST = "SFX_SPAWN_MIST";
	public const string HEART_BLINK = "SFX_HEART_BLINK";
	public const string WIZARD_LOSE = "SFX_WIZARD_LOSE";
	/// <summary>
	/// The numbers run 02, 05, 07 and 09 with gaps. The laugh and cast groups below have gaps too:
	/// there is no evil SHORT_06, and the cast lines are only 02, 03, 04, 06 and 08. A string
	/// formed from a prefix plus a missing number matches no constant here.
	/// </summary>
	public const string SPEECH_YAY_02 = "SPEECH_YAY_02";
	public const string SPEECH_YAY_05 = "SPEECH_YAY_05";
	public const string SPEECH_YAY_07 = "SPEECH_YAY_07";
	public const string SPEECH_YAY_09 = "SPEECH_YAY_09";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_01 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_01";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_02 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_02";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_03 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_03";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_04 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_04";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_05 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_05";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_07 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_07";
	public const string SPEECH_WIZARD_LAUGH_EVIL_SHORT_08 = "SPEECH_WIZARD_LAUGH_EVIL_SHORT_08";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_01 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_01";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_02 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_02";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_03 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_03";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_04 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_04";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_05 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_05";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_06 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_06";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_07 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_07";
	public const string SPEECH_WIZARD_LAUGH_HAPPY_SHORT_08 = "SPEECH_WIZARD_LAUGH_HAPPY_SHORT_08";
	public const string SPEECH_WIZARD_LAUGH_EVIL_LONG_01 = "SPEECH_WIZARD_LAUGH_EVIL_LONG_01";
	public const string SPEECH_WIZARD_LAUGH_EVIL_LONG_02 = "SPEECH_WIZARD_LAUGH_EVIL_LONG_02";
	public const string SPEECH_WIZARD_LAUGH_EVIL_LONG_03 = "SPEECH_WIZARD_LAUGH_EVIL_LONG_03";
	public const string SPEECH_WIZARD_CAST_02 = "SPEECH_WIZARD_CAST_02";
	public const string SPEECH_WIZARD_CAST_03 = "SPEECH_WIZARD_CAST_03";
	public const string SPEECH_WIZARD_CAST_04 = "SPEECH_WIZARD_CAST_04";
	public const string SPEECH_WIZARD_CAST_06 = "SPEECH_WIZARD_CAST_06";
	public const string SPEECH_WIZARD_CAST_08 = "SPEECH_WIZARD_CAST_08";
	public const string SPEECH_CAST_SPELL_1 = "SPEECH_CAST_SPELL_1";
	public const string SPEECH_CAST_SPELL_2 = "SPEECH_CAST_SPELL_2";
	public const string SPEECH_CAST_SPELL_3 = "SPEECH_CAST_SPELL_3";
	public const string SPEECH_WIZARD_DIE_1 = "SPEECH_WIZARD_DIE_1";
	public const string SPEECH_WIZARD_DIE_2 = "SPEECH_WIZARD_DIE_2";
	public const string SPEECH_WIZARD_DIE_3 = "SPEECH_WIZARD_DIE_3";
	/// <summary>
	/// These five values end in an underscore. SPEECH_WIZARD_CAST_ plus 02 equals
	/// SPEECH_WIZARD_CAST_02. SPEECH_WIZARD_LAUGH_ is itself a prefix of SPEECH_WIZARD_LAUGH_EVIL_,
	/// so a StartsWith test on it matches both happy and evil laughs. CHEER_ and SAD_ have no
	/// completed forms among these constants.
	/// </summary>
	public const string SPEECH_WIZARD_CAST_ = "SPEECH_WIZARD_CAST_";
	public const string SPEECH_WIZARD_LAUGH_ = "SPEECH_WIZARD_LAUGH_";
	public const string SPEECH_WIZARD_CHEER_ = "SPEECH_WIZARD_CHEER_";
	public const string SPEECH_WIZARD_LAUGH_EVIL_ = "SPEECH_WIZARD_LAUGH_EVIL_";
	public const string SPEECH_WIZARD_SAD_ = "SPEECH_WIZARD_SAD_";
	public const string SPLASH_1 = "SFX_SPLASH_1";
	public const string SPLASH_2 = "SFX_SPLASH_2";
	public const string SPLASH_3 = "SFX_SPLASH_3";
	public const string SPLASH_4 = "SFX_SPLASH_4";
	public const string STAR_MOVE_1 = "SFX_STAR_MOVE_1";
	public const string STAR_MOVE_2 = "SFX_STAR_MOVE_2";
	public const string STAR_MOVE_3 = "SFX_STAR_MOVE_3";
	public const string STAR_MOVE_4 = "SFX_STAR_MOVE_4";
	public const string BRICK_LOST_PUZZLE_1 = "SFX_BRICK_LOST_PUZZLE_1";
	public const string BRICK_LOST_PUZZLE_2 = "SFX_BRICK_LOST_PUZZLE_2";
	public const string BRICK_LOST_PUZZLE_3 = "SFX_BRICK_LOST_PUZZLE_3";
	public const string BRICK_LOST_PUZZLE_4 = "SFX_BRICK_LOST_PUZZLE_4";
	public const string COUNTDOWN = "SFX_COUNTDOWN";
	public const string LASER_START = "SFX_LASER_START";
	public const string COIN_1 = "SFX_COIN_1";
	public const string COIN_2 = "SFX_COIN_2";
	public const string COIN_3 = "SFX_COIN_3";
	public const string FINISH_TOWER = "SFX_FINISH_TOWER";
	public const string DRUM_ROLL = "SFX_DRUM_ROLL";
	public const string ROOF_PLACED = "SFX_ROOF_PLACED";
	public const string RUMBLE = "SFX_RUMBLE";
	public const string EXPLOSION = "SFX_EXPLOSION";
	public const string COUNT = "SFX_COUNT";
	public const string BRICK_COUNT = "SFX_BRICK_COUNT";
	public const string STINGER_WIN = "STINGER_WIN";
	public const string STINGER_LOSE = "STINGER_LOSE";

	/// <summary>
	/// From here on the fields are static rather than const. Their values are read at run time and
	/// any code can reassign them. They cannot stand where C# requires a constant, such as a switch
	/// case label or an attribute argument.
	/// </summary>
	public static string MENU_SELECT_01 = "SFX_MENU_SELECT_01";
	public static string MENU_SELECT_02 = "SFX_MENU_SELECT_02";
	public static string MENU_SELECT_03 = "SFX_MENU_SELECT_03";
	public static string MENU_SELECT_04 = "SFX_MENU_SELECT_04";
	public static string MENU_SELECT_05 = "SFX_MENU_SELECT_05";
	public static string MENU_SELECT_06 = "SFX_MENU_SELECT_06";
	public static string MENU_SELECT_07 = "SFX_MENU_SELECT_07";
	public static string LEVEL_UP = "LEVEL_UP";
	public static string LEVEL_DOWN = "LEVEL_DOWN";
	public static string EXPERIENCE_GAINED = "EXPERIENCE_GAINED";
	public static string MEDAL_EARNED_SILVER = "MEDAL_EARNED_SILVER";
	public static string MEDAL_EARNED_BRONZE = "MEDAL_EARNED_BRONZE";
	/// <summary>
	/// This value, FIREWORK_, MOVE_LASER_ and SPAWN_PUZZLE_BLOCK_ end in an underscore and have no
	/// completed forms here. Among these static members, only MENU_SELECT_01 to MENU_SELECT_07
	/// carry the SFX_ lead.
	/// </summary>
	public static string MEDAL_EARNED_EMPTY_ = "MEDAL_EARNED_EMPTY_";
	public static string FIREWORK_ = "FIREWORK_";
	public static string LIGHTNING_STRIKE_01 = "LIGHTNING_STRIKE_01";
	public static string LIGHTNING_STRIKE_02 = "LIGHTNING_STRIKE_02";
	public static string LIGHTNING_STRIKE_03 = "LIGHTNING_STRIKE_03";
	public static string GONG = "GONG";
	public static string MOVE_LASER_ = "MOVE_LASER_";
	public static string SPAWN_PUZZLE_BLOCK_ = "SPAWN_PUZZLE_BLOCK_";
	public static string COUNT_UP_LONG = "COUNT_UP_LONG";
	public static string COUNT_UP_SHORT = "COUNT_UP_SHORT";
	public static string ECLIPSE = "ECLIPSE";

}

public class AudioVolume {

	/// <summary>
	/// The only member is a float, not a string. At 1f it is the multiplicative identity, so if
	/// used as a multiplier it leaves a volume unchanged.
	/// </summary>
	public const float MUSIC_RACE = 1f;

}

public class BrickAnimationState {

	/// <summary>
	/// These values use mixed case, unlike the upper-case constants elsewhere in this file. C#
	/// string equality is case sensitive, so "default" or "DEFAULT" does not match DEFAULT.
	/// ICED_PETRIFIED holds ICED and PETRIFIED joined by an underscore.
	/// </summary>
	public const string DEFAULT = "Default";
	public const string PETRIFIED = "Petrified";
	public const string ICED = "Iced";
	public const string ICED_PETRIFIED = "Iced_Petrified";
	public const string PETRIFIED_DESERT = "Petrified_Desert";

}

public class CameraDepths {

	/// <summary>
	/// Sorted by value, the depths run 1 to 7, then 10, 20, 40, 90 and 91, which is not the
	/// declaration order. MENU_BACKGROUND (20) is listed after FOREGROUND_OFFSET (40), and
	/// LOSER_HIGHLIGHT (91) sits one above the four foreground names that all hold 90.
	/// </summary>
	public const int DESERT_SUN = 1;
	public const int DESERT_BACKGROUND = 2;
	public const int DESERT_DISTORTION = 3;
	public const int DESERT_LASER = 4;
	public const int FINISH_LINE = 5;
	/// <summary>
	/// Holds the same number as FINISH_LINE, so the two cannot be told apart by value.
	/// </summary>
	public const int FINISH_LINE_SINGLE_PLAYER = 5;
	public const int TOWER_BACKGROUND = 6;
	public const int WINNER_HIGHLIGHT = 7;
	public const int GAME = 10;
	/// <summary>
	/// Shares the value 10 with GAME; changing either one alone makes them differ.
	/// </summary>
	public const int GAME_INDEX_MODIFIER = 10;
	public const int FOREGROUND_OFFSET = 40;
	public const int MENU_BACKGROUND = 20;
	public const int LOSER_HIGHLIGHT = 91;
	public const int SURIVIVAL_FOREGROUND = 90;
	public const int DESERT_FOREGROUND = 90;
	public const int RACE_FOREGROUND = 90;
	public const int RACE_FOREGROUND_MENU = 90;

}

public class ControllerId {

	/// <summary>
	/// Each value spells its identifier. NONE is declared here but left out of ALL below.
	/// </summary>
	public const string CONTROLLER_1 = "CONTROLLER_1";
	public const string CONTROLLER_2 = "CONTROLLER_2";
	public const string CONTROLLER_3 = "CONTROLLER_3";
	public const string CONTROLLER_4 = "CONTROLLER_4";
	public const string KEYBOARD = "KEYBOARD";
	public const string NONE = "NONE";

	/// <summary>
	/// Lists five ids: the four controllers, then KEYBOARD. NONE is excluded, so a loop over ALL
	/// never visits it. The field is static and not readonly, and array entries are writable, so
	/// any code can replace the array or change an entry, and every later reader sees the change.
	/// </summary>
	public static string[] ALL = new string[] {
		CONTROLLER_1,
		CONTROLLER_2,
		CONTROLLER_3,
		CONTROLLER_4,
		KEYBOARD
	};

}

public class DLCName {

  /// <summary>
  /// Unlike most classes here, these values are fixed codes whose spelling differs from their
  /// identifiers. Both CheckDLC methods write some of the same codes as string literals instead of
  /// naming these constants, so editing a value here does not change what those methods add.
  /// </summary>
  public const string TEST_DLC = "TRICKYTOWERSPK01";
  public const string CANDY_BRICK_DLC = "TRICKYTOWERSBS01";
  public const string HOLO_BRICK_DLC = "TRICKYTOWERSBS02";
  public const string GEM_BRICK_DLC = "TRICKYTOWERSBS03";
  public const string GALAXY_BRICK_DLC = "TRICKYTOWERSBS04";
  public const string METAL_BRICK_DLC = "TRICKYTOWERSBS05";
  public const string POTION_BRICK_DLC = "TRICKYTOWERSBS06";
  public const string LIQUID_BRICK_DLC = "TRICKYTOWERSBS07";

}

public class EffectTarget {

  /// <summary>
  /// Three distinct strings. EffectTarget.ALL is a string while ControllerId.ALL is a string array,
  /// so the class name picks which one is meant.
  /// </summary>
  public const string SELF = "SELF";
  public const string ALL = "ALL";
  public const string OTHERS = "OTHERS";

}

public class EffectTriggerName {

  /// <summary>
  /// Every value equals its identifier. BRICK_LOST and its RACE, PUZZLE and MP_PUZZLE variants
  /// share the BRICK_LOST lead. Only an equality test tells them apart, since
  /// StartsWith(BRICK_LOST) matches all four.
  /// </summary>
  public const string BRICK_PLACED = "BRICK_PLACED";
  public const string BRICK_ROTATED = "BRICK_ROTATED";
  public const string BRICK_NUDGED = "BRICK_NUDGED";
  public const string BRICK_LOST = "BRICK_LOST";
  public const string BRICK_LOST_RACE = "BRICK_LOST_RACE";
  public const string BRICK_LOST_PUZZLE = "BRICK_LOST_PUZZLE";
  public const string BRICK_LOST_MP_PUZZLE = "BRICK_LOST_MP_PUZZLE";
  public const string BRICK_SPAWNED = "BRICK_SPAWNED";
  public const string ROOF_SPAWNED = "ROOF_SPAWNED";
  public const string ROOF_PLACED = "ROOF_PLACED";
  public const string WIZARD_LAUGH_HARD_AUDIO = "WIZARD_LAUGH_HARD_AUDIO";
  public const string WIZARD_LAUGH_AUDIO = "WIZARD_LAUGH_AUDIO";
  public const string WIZARD_LAUGH_EVIL_AUDIO = "WIZARD_LAUGH_EVIL_AUDIO";
  public const string WIZARD_STARTLE_AUDIO = "WIZARD_STARTLE_AUDIO";
  public const string WIZARD_CHEER_AUDIO = "WIZARD_CHEER_AUDIO";
  public const string WIZARD_ACTION_AUDIO = "WIZARD_ACTION_AUDIO";
  public const string WIZARD_CAST_SELF_AUDIO = "WIZARD_CAST_SELF_AUDIO";
  public const string LIFE_LOST = "LIFE_LOST";
  public const string LIFE_LOST_PUZZLE = "LIFE_LOST_PUZZLE";
  public const string PICKUP_SPELL = "PICKUP_SPELL";

}

public class Explanation {

	/// <summary>
	/// The nine multiplayer values combine a mode (RACE, PUZZLE, SURVIVAL) with a difficulty (EASY,
	/// NORMAL, PRO). The single-player values have just one numbered _01 entry per mode.
	/// </summary>
	public const string MULTIPLAYER_RACE_EASY = "MULTIPLAYER_RACE_EASY";
	public const string MULTIPLAYER_RACE_NORMAL = "MULTIPLAYER_RACE_NORMAL";
	public const string MULTIPLAYER_RACE_PRO = "MULTIPLAYER_RACE_PRO";
	public const string MULTIPLAYER_PUZZLE_EASY = "MULTIPLAYER_PUZZLE_EASY";
	public const string MULTIPLAYER_PUZZLE_NORMAL = "MULTIPLAYER_PUZZLE_NORMAL";
	public const string MULTIPLAYER_PUZZLE_PRO = "MULTIPLAYER_PUZZLE_PRO";
	public const string MULTIPLAYER_SURVIVAL_EASY = "MULTIPLAYER_SURVIVAL_EASY";
	public const string MULTIPLAYER_SURVIVAL_NORMAL = "MULTIPLAYER_SURVIVAL_NORMAL";
	public const string MULTIPLAYER_SURVIVAL_PRO = "MULTIPLAYER_SURVIVAL_PRO";
	public const string SINGLE_PLAYER_RACE_01 = "SINGLE_PLAYER_RACE_01";
	public const string SINGLE_PLAYER_PUZZLE_01 = "SINGLE_PLAYER_PUZZLE_01";
	public const string SINGLE_PLAYER_SURVIVAL_01 = "SINGLE_PLAYER_SURVIVAL_01";

}
