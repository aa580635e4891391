/*
 * Shared enums and data structs used across the game: loop states, item kinds and ids, character
 * states, text ids, music and sound types, and the profile and player save records. Some enums
 * double as array indices or counts. enumMusikType indexes Music.MusicClip, with MUSIK_NULL as -1
 * for "none". enumSoundType sizes and indexes the SoundManager arrays through SOUND_LAST.
 */
using UnityEngine;

public enum enumGameLoopState {
	GAME_LOOP_IDLE 			= 0,
	GAME_LOOP_INIT_MENU 	= 1,
	GAME_LOOP_RENDER_MENU 	= 2,
	GAME_LOOP_DESTROY_MENU 	= 3,

	GAME_LOOP_INIT_GAME_LOOP 	= 4,	
	GAME_LOOP_RENDER_GAME_LOOP 	= 5,
	GAME_LOOP_DESTROY_GAME_LOOP	= 6,

	GAME_LOOP_INIT_LEVEL_EDITOR		= 7,
	GAME_LOOP_RENDER_LEVEL_EDITOR	= 8,
	GAME_LOOP_DESTROY_LEVEL_EDITOR	= 9,
	
	GAME_LOOP_DESTROY_GAME		= 10,
	GAME_LOOP_OVERLOAD_LEVEL	= 11,
}

/// <summary>
/// BonusStart (4) and BonusLast (16) are markers, not items. The bonus entries take the consecutive
/// values 5 through 15 between them, and MoonShineDevice sits after the block at 17.
/// </summary>
public enum enumItemType{
	Null 			= 0,
	Coin			= 1,
	Obstacle		= 2,
	Obstacle_Roll	= 3,

//	!!!!!!!!BONUS_BLOCK!!!!!!!!!
	BonusStart		= 4,

// ===Надо рядом
	Item2XJump		= 5,
	ItemSprint		= 6,
	ItemMagnet		= 7,

	Item2XScores	= 8,
	Item3XScores	= 9,
	Item2XCoins		= 10,
	Item3XCoins		= 11,

// ===Надо рядом	
	ItemBottle		= 12,
	Bonus_Corn		= 13,
	Bonus_Barley	= 14,
	Bonus_Yeast		= 15,
// ===Надо рядом	

	BonusLast		= 16,
	
	
//	!!!!!!!!BONUS_BLOCK!!!!!!!!!
	MoonShineDevice	= 17,	
}//public enum enumItemType

/// <summary>
/// ITEMS_LAST (14) and BONUS_LAST (25) are markers. BONUS_2X_SCORES through BONUS_3X_COINS get
/// 17–20 implicitly from BONUS_MAGNET = 16. An entry inserted among them shifts those values, while
/// BONUS_BOTTLE stays pinned at 21.
/// </summary>
public enum enumItemId{
	ITEMS_BLANK	= 0,
	ITEMS_COIN	= 1,
	ITEMS_ROAD_BARRIER_LOW = 2,
	ITEMS_STRAW_PACK = 3,
	ITEMS_TRAILER_FULL_STRAW	= 4,
	ITEMS_ROAD_BARRIER_HIGH		= 5,
	ITEMS_TRAILER_DOUBLE_RAMP	= 6,
	ITEMS_AMBAR					= 7,
	ITEMS_STRAW_ROLL			= 8,
	ITEMS_SHED_BIG_FULL			= 9,
	ITEMS_SCAFFOLD_LONG			= 10,
	ITEMS_SCAFFOLD_SHOT			= 11,
	ITEMS_SCAFFOLD_SHOT_2		= 12,
	ITEMS_SHED_BIG				= 13,
	ITEMS_LAST	= 14,
	
	BONUS_2X_JUMP = 15,
	BONUS_MAGNET = 16,
	BONUS_2X_SCORES,
	BONUS_3X_SCORES,
	BONUS_2X_COINS,
	BONUS_3X_COINS,

	BONUS_BOTTLE	= 21,
	BONUS_CORN		= 22,
	BONUS_BARLEY	= 23,
	BONUS_YEAST		= 24,
	BONUS_LAST = 25,
	
	EXTRA_MOONSHINE_01 = 26,
	EXTRA_MOONSHINE_02 = 27,
	EXTRA_MOONSHINE_03 = 28,
	EXTRA_MOONSHINE_04 = 29,
	EXTRA_MOONSHINE_05 = 30
	
	,
	CANYON_SCAFFOLD_HIGH = 31,
	CANYON_BRIDGE = 32
}//public enum enumItemId{

public enum ItemsFillMode {
	FILL_EMPTY_COIN,
	FILL_LOW_STRAW_PACK,
	FILL_ROAD_BARRIER

}//public enum ItemsFillMode

public enum enumDaddyState{
	DADDY_IDLE				= 0,
	DADDY_SET_START_CATCH	= 1,
	DADDY_START_CATCH		= 2,
	DADDY_ANGRY				= 3,
	DADDY_CHASE				= 4,	
	DADDY_AGAIN				= 5,
	DADDY_SET_CAPTURE		= 6,
	DADDY_CAPTURE			= 7,
}

public enum enumGameBar{
	BAR_NONE = 0,
	BAR_MAGNET = 1,
	BAR_DOUBLE_JUMP = 2,
}

/// <summary>
/// The implicit values run 0 to 3, so BONUS_SET_LAST equals 4, the number of sets.
/// </summary>
public enum enumBonusSet{
	BONUS_SET_BASIC = 0,
	BONUS_SET_BASIC_EXTENSION,
	BONUS_SET_RARE,
	BONUS_SET_ITEM_COLLECT,
	
	BONUS_SET_LAST
}

/// <summary>
/// DAUGHTER_IDLE and DAUGHTER_SET_IDLE share the value 0, so they compare equal. Converting 0 to a
/// string may yield either name.
/// </summary>
enum enumDaughterState{
	DAUGHTER_IDLE = 0,
	
	DAUGHTER_SET_IDLE 		= 0,	
	DAUGHTER_SET_FLIRT 		= 1,
	DAUGHTER_FLIRT_01 		= 2,
	DAUGHTER_JOY_01 		= 3,
	DAUGHTER_SET_SEND_OFF 	= 4,
	DAUGHTER_SEND_OFF 		= 5,
}//enum enumDaughterState

/// <summary>
/// The only field is static, so iLevel is shared program-wide and instances carry no data.
/// </summary>
struct structPlayerState{
	public static int iLevel;
};//struct structPlayerState


/// <summary>
/// Values are implicit from 0, so T_CORE_MENU_PLAY is 1 and so on. Inserting an entry renumbers
/// every id after it.
/// </summary>
public enum enum_TextId
{
	T_GAME_TEXT_NULL = 0,
	
	T_CORE_MENU_PLAY,
	T_CORE_MENU_OPTIONS,	
	T_CORE_MENU_SCORES,
	T_CORE_MENU_HELP,
	T_CORE_MENU_EXIT,
	
	T_CORE_MENU_WELCOME,	
	T_CORE_MENU_CHANGE,
	T_CORE_MENU_PLAYER_NAME,
	T_CORE_MENU_RESTART,
	T_CORE_MENU_BACK,
	T_CORE_MENU_PREVIOUS,
	T_CORE_MENU_NEXT,
	T_CORE_MENU_SELECT_PLAYER,
	T_CORE_MENU_OK,
	T_CORE_MENU_NEW,
	T_CORE_MENU_DELETE,	
	T_CORE_MENU_ENTER_NEW_NAME,
	T_CORE_MENU_NAME,


	
	T_CORE_MENU_DELETE_PLAYER,		
	T_CORE_MENU_NO,
	T_CORE_MENU_YES,
	
	
	
	T_CORE_MENU_GRAPHIC,
	T_CORE_MENU_VIDEO_MODE,
	T_CORE_MENU_VIDEO_MODE_WINDOW,
	T_CORE_MENU_VIDEO_MODE_FULL_SCREEN,
	T_CORE_MENU_ARROW_LEFT,
	T_CORE_MENU_ARROW_RIGHT,
	
	T_CORE_MENU_SOUND_VOLUME,
	T_CORE_MENU_MUSIC_VOLUME,
	T_CORE_MENU_DIFFICULTY,
	T_CORE_MENU_EASY,
	T_CORE_MENU_NORMAL,
	T_CORE_MENU_HARD,
	
	T_CORE_MENU_CURSOR,
	T_CORE_MENU_CUSTOM,
	T_CORE_MENU_SISTEM,
	T_CORE_MENU_RETURN,
	
	T_CORE_MENU_APPLY,
	
	
	T_INGAME_MENU_TAP_TO_PLAY,
	T_INGAME_MENU_PAUSE,	
	T_INGAME_MENU_GO_TO_MAIN_MENU,
	T_INGAME_MENU_CONTINUE,
	T_INGAME_MENU_LOSE_RESTART,
	T_INGAME_MENU_LOSE_CONTINUE,
	
}; // public enum enum_TextId 

/// <summary>
/// MUSIK_MENU is 0 and MUSIK_LAST is 4. Music casts these to index MusicClip, so the clip array
/// must follow this order, and MUSIK_NULL (-1) must never be used as an index.
/// </summary>
public enum enumMusikType{
	MUSIK_NULL	=	-1,
	MUSIK_MENU,
	MUSIK_THEME_1,
	MUSIK_THEME_2,
	MUSIK_AMBIENT_01,
	MUSIK_LAST
}; // public enum enumMusikType

/// <summary>
/// SOUND_LAST is 15, the count SoundManager uses to size its sources and loops.
/// </summary>
public enum enumSoundType{
	SOUND_COINS,
	SOUND_GET_BONUS,
	SOUND_SLIDE,
	SOUND_HIT_OBSTACLE,
	SOUND_JUMP,
	SOUND_DOUBLE_JAMP,
	SOUND_STEP_01,
	SOUND_STEP_02,
	SOUND_STEP_03,
	SOUND_STEP_04,

	SOUND_GET_BOOTLE,
	SOUND_GET_MOONSHINE_DEVICE,
	SOUND_GET_MOONSHINE_INGREDIENT,
	SOUND_ANGRY_DADDY_01,
	SOUND_GET_TOP,
	SOUND_LAST
}


public enum enumOpenPanel{
	PANEL_SELECT_NONE = 0,
	PANEL_SELECT_OPTIONS,
	PANEL_SELECT_MARKET
};//public enum enumOpenPanel

/// <summary>
/// The volume options are doubles that Music, SoundManager and SetMenuSoundVolume cast to float and
/// use directly as AudioSource volumes and fade targets. strPlayerData is an array reference, so
/// copies of this struct share the same player records.
/// </summary>
public struct structProFileData{
	public int iUseCurentProfile;
	public int iCurentPlayer;

	public int OPTONS_iVideoMode;
	public int OPTONS_iFullScren;
	public int OPTONS_iScrWidth;
	public int OPTONS_iScrHeight;
	public double OPTONS_dAspectRatio;
	public double OPTONS_dSoundVol;
	public double OPTONS_dMusicVol;
	public double OPTONS_dSFXVol;
	public double OPTONS_Rezerv_01;
	public double OPTONS_Rezerv_02;
	public double OPTONS_Rezerv_03;
	public double OPTONS_Rezerv_04;
	
	public structPlayerData[] strPlayerData;
};	// public struct structProFileData

public struct structPlayerData{
	public string sPlayerName;
	public int iUseCurentSlot;				//Является ли данный слот используемым
	
	
	public int iDifficult;
	public int iUseSpeedLimit;				
	
	public int iCurentLevel;				//Текущий игровой уровень

	public int iScoress;
	public int iSpeedScoress;

	public int iCoins;
	public int iKeyRedemption;
	public int iUpdateHut;
	

	public int iCurentCharacters;
	public int iReserv_04;
	public int iReserv_05;
	public int iReserv_06;
	public int iReserv_07;
	
	public int MagnetTimeBoost;
	public int DoubleJumpTimeBoost;
	public int CoinXTimeBoost;
	public int ScoresXTimeBoost;
	
	public int BonusCorn;
	public int Bonus_Barley;
	public int Bonus_Yeast;
	public int iBonus08;
	public int iBonus09;
	
	public int iCharacters_01;
	public int iCharacters_02;
	public int iUnlockLevel_03;
	public int iUnlockLevel_04;
	public int iUnlockLevel_05;
	public int iUnlockLevel_06;
	public int iUnlockLevel_07;
	
	public int iMooShineDeviceParts;
	public int iItemCollectParts_02;
	public int iItemCollectParts_03;
	public int iItemCollectParts_04;
	public int iItemCollectParts_05;
	public int iItemCollectParts_06;
	public int iItemCollectParts_07;
}; //public struct structPlayerData


/// <summary>
/// Pairs a text id with its display string.
/// </summary>
public struct struct_Text 
{ 
	public enum_TextId en_TextId;
	public string sText;
}// public struct struct_Text 
