/*
 * Keeps the game's saved profile in static memory and moves it to and from storage.
 * str_ProFileData holds a header, an options block and an array of player slots. str_PlayerData is
 * the working slot picked by iCurentPlayer. The static constructor fills every field with defaults
 * and then loads, so the first use of any member already sees stored data. LoadProFile and
 * SaveProFile dispatch on iCurenSaveSistem to either Unity PlayerPrefs keys or a binary file under
 * the application data folder. Every load path ends by refreshing str_PlayerData from its slot.
 * Saving reads only the array, so SaveCurentPlayer is the step that puts the working slot back
 * before SaveProFile.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

public static class ProFile 
{	
	//-----------------------------------
	//----------- Constatnt -------------
	//-----------------------------------

	static	int	NUM_SAVE_BLOOKS     = 1;
	/// <summary>
	/// Set only by this initializer, which runs before the static constructor body, so the path
	/// branch there and every later dispatch see it. A value other than 0 or 1 makes LoadProFile
	/// and SaveProFile do nothing.
	/// </summary>
	private static int iCurenSaveSistem = 1;	// 0 - Ios, 1 - Player pref
	/// <summary>
	/// Working slot that callers read and edit. LoadCurentPlayer fills it from
	/// strPlayerData[iCurentPlayer], and SaveCurentPlayer assigns it back there.
	/// </summary>
	public static structPlayerData						str_PlayerData;
	/// <summary>
	/// Everything that gets persisted: the two header ints, the OPTONS fields and the strPlayerData
	/// slot array.
	/// </summary>
	public static structProFileData						str_ProFileData;
	public static string								sGameName;					// Наименование папки с игрой
	public static string								sCurentDirectory;			// Путь текущей папки с игрой
	/// <summary>
	/// Full path of the binary save file. Like the two fields above, it is assigned only when
	/// iCurenSaveSistem is 0, and Ios_LoadProFile and Ios_SaveProFile both open the file through
	/// it.
	/// </summary>
	private static string 								sCurentPat;	
	
	//-----------------------------------
	//---------- Constructor ------------
	//-----------------------------------
	static ProFile()
	{

		// Only the file mode needs paths. The folder is the application data folder plus
		// sGameName, and the file is ProFile.dat inside it; Ios_LoadProFile creates the folder
		// when the file is missing.
		if(iCurenSaveSistem == 0){
			sGameName			= "/AngryDaddy";
			sCurentDirectory	= System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + sGameName;
			sCurentPat			= System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + sGameName + "/ProFile.dat";	
		}
		
		//---
		//--- Заполняем по умолчанию
		//---
		str_ProFileData.strPlayerData	= new structPlayerData[NUM_SAVE_BLOOKS];

		// Index 0 is the only valid slot while NUM_SAVE_BLOOKS is 1. LoadCurentPlayer and
		// SaveCurentPlayer index the array with iCurentPlayer, so any other value, including one
		// read back from storage, throws IndexOutOfRangeException there.
		str_ProFileData.iUseCurentProfile		= 0; 
		str_ProFileData.iCurentPlayer			= 0;
		//-----
		str_ProFileData.OPTONS_iVideoMode		= 0; 
		str_ProFileData.OPTONS_iFullScren		= 0;	
		// Default screen of 1024 by 768, with the aspect ratio 1024 / 768 = 1.3333 stored rounded
		// to 1.333.
		str_ProFileData.OPTONS_iScrWidth		= 1024;
		str_ProFileData.OPTONS_iScrHeight		= 768;
		str_ProFileData.OPTONS_dAspectRatio		= 1.333f;
		//-----
		str_ProFileData.OPTONS_dSoundVol		= 0.3f;
		str_ProFileData.OPTONS_dMusicVol		= 0.3f;
		str_ProFileData.OPTONS_dSFXVol			= 0.3f;
		//----
		str_ProFileData.OPTONS_Rezerv_01		= 0;
		str_ProFileData.OPTONS_Rezerv_02		= 0;
		str_ProFileData.OPTONS_Rezerv_03		= 0;
		str_ProFileData.OPTONS_Rezerv_04		= 0;
		//----
		for(int i = 0; i < NUM_SAVE_BLOOKS; i++)
		{
			// Every slot starts named Player with all counters at zero, except iKeyRedemption,
			// which starts at 3.
			str_ProFileData.strPlayerData[i].sPlayerName					= "Player";
			str_ProFileData.strPlayerData[i].iUseCurentSlot					= 0; 
			//--- 
			str_ProFileData.strPlayerData[i].iDifficult						= 0;
			str_ProFileData.strPlayerData[i].iUseSpeedLimit					= 0;
			//---
			str_ProFileData.strPlayerData[i].iCurentLevel					= 0; 
			str_ProFileData.strPlayerData[i].iScoress						= 0;
			str_ProFileData.strPlayerData[i].iSpeedScoress					= 0;	
			//---
			str_ProFileData.strPlayerData[i].iCoins							= 0;
			str_ProFileData.strPlayerData[i].iKeyRedemption					= 3;
			//---
			str_ProFileData.strPlayerData[i].iUpdateHut						= 0;
			//---
			str_ProFileData.strPlayerData[i].iCurentCharacters				= 0;
			//---
			str_ProFileData.strPlayerData[i].iReserv_04						= 0;
			str_ProFileData.strPlayerData[i].iReserv_05						= 0;
			str_ProFileData.strPlayerData[i].iReserv_06						= 0;
			str_ProFileData.strPlayerData[i].iReserv_07						= 0;

			//---
			str_ProFileData.strPlayerData[i].MagnetTimeBoost				= 0;
			str_ProFileData.strPlayerData[i].DoubleJumpTimeBoost			= 0;
			str_ProFileData.strPlayerData[i].CoinXTimeBoost					= 0;
			str_ProFileData.strPlayerData[i].ScoresXTimeBoost				= 0;
			//--
			str_ProFileData.strPlayerData[i].BonusCorn						= 0;
			str_ProFileData.strPlayerData[i].Bonus_Barley					= 0;
			str_ProFileData.strPlayerData[i].Bonus_Yeast					= 0;
			//--
			str_ProFileData.strPlayerData[i].iBonus08						= 0;
			str_ProFileData.strPlayerData[i].iBonus09						= 0;
			//--
			str_ProFileData.strPlayerData[i].iCharacters_01					= 0;
			str_ProFileData.strPlayerData[i].iCharacters_02					= 0;
			//--
			str_ProFileData.strPlayerData[i].iUnlockLevel_03				= 0;
			str_ProFileData.strPlayerData[i].iUnlockLevel_04				= 0;
			str_ProFileData.strPlayerData[i].iUnlockLevel_05				= 0;
			str_ProFileData.strPlayerData[i].iUnlockLevel_06				= 0;
			str_ProFileData.strPlayerData[i].iUnlockLevel_07				= 0;

			//--
			str_ProFileData.strPlayerData[i].iMooShineDeviceParts			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_02			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_03			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_04			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_05			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_06			= 0;
			str_ProFileData.strPlayerData[i].iItemCollectParts_07			= 0;




		}
		// Sets str_PlayerData from the default slot before loading. LoadProFile then overwrites
		// the fields from storage and refreshes str_PlayerData again at its end.
		LoadCurentPlayer();
		LoadProFile();
	}

	/// <summary>
	/// Calling any static member, this one included, runs the static constructor on first use, and
	/// that is where the defaults are set and the profile is loaded.
	/// </summary>
	public static void InitProFile()
	{
			
	}

	
	/// <summary>
	/// Leaves str_ProFileData and str_PlayerData as they are; its only effect is the UpdateGameBar
	/// call on GameBarManager.instance.
	/// </summary>
	public static void ResetProFile()
	{
		GameBarManager.instance.UpdateGameBar();
	}

	/// <summary>
	/// Mode 0 reads the binary file and mode 1 reads PlayerPrefs. Both branches finish with
	/// LoadCurentPlayer, so str_PlayerData matches the selected slot afterwards.
	/// </summary>
	public static void LoadProFile()
	{
		if(iCurenSaveSistem == 0){	
			Ios_LoadProFile();
		}
		if(iCurenSaveSistem == 1){
			PleyrPref_LoadProFile();
		}		
	}




////////////////////////////////////////////////////////////////////////////////
	public static void PleyrPref_LoadProFile()
	{
		// The version key marks that a profile was saved before. If it is present, every field is
		// read back. Unity returns 0, 0.0 or an empty string for a missing key, so a key renamed
		// here but not in PleyrPref_SaveProFile silently loads as zero.
		if ( PlayerPrefs.HasKey("AngrDaddy_Ver")  ) 
		{

			str_ProFileData.iUseCurentProfile	= PlayerPrefs.GetInt("Ad_iUse");
			str_ProFileData.iCurentPlayer		= PlayerPrefs.GetInt("Ad_iCurentPlayer");
			//--	
			str_ProFileData.OPTONS_iVideoMode	= PlayerPrefs.GetInt("Ad_iVideoMode");
			str_ProFileData.OPTONS_iFullScren	= PlayerPrefs.GetInt("Ad_iFullScren");
			//--
			str_ProFileData.OPTONS_iScrWidth	= PlayerPrefs.GetInt("Ad_iScrWidth");
			str_ProFileData.OPTONS_iScrHeight	= PlayerPrefs.GetInt("Ad_iScrHeight");
			// The floats read here are widened into the option fields. PleyrPref_SaveProFile
			// narrows them again with (float), so these values round-trip only at float precision.
			str_ProFileData.OPTONS_dAspectRatio	= PlayerPrefs.GetFloat("Ad_dAspectRatio");
			//--
			str_ProFileData.OPTONS_dSoundVol	= PlayerPrefs.GetFloat("Ad_dSoundVol");
			str_ProFileData.OPTONS_dMusicVol	= PlayerPrefs.GetFloat("Ad_dMusicVol");
			str_ProFileData.OPTONS_dSFXVol		= PlayerPrefs.GetFloat("Ad_dSFXVol");
			//--
			str_ProFileData.OPTONS_Rezerv_01	= PlayerPrefs.GetFloat("Ad_Rezerv_01");
			str_ProFileData.OPTONS_Rezerv_02	= PlayerPrefs.GetFloat("Ad_Rezerv_02");
			str_ProFileData.OPTONS_Rezerv_03	= PlayerPrefs.GetFloat("Ad_Rezerv_03");
			str_ProFileData.OPTONS_Rezerv_04	= PlayerPrefs.GetFloat("Ad_Rezerv_04");
			//--
			{
				// Only slot 0 is stored under PlayerPrefs keys. Each key name here must match its
				// counterpart in PleyrPref_SaveProFile one for one.
				str_ProFileData.strPlayerData[0].sPlayerName	 			= PlayerPrefs.GetString("Ad_sPlayerName");		 
				str_ProFileData.strPlayerData[0].iUseCurentSlot				= PlayerPrefs.GetInt("Ad_iUseCurSl");			
				//--
				str_ProFileData.strPlayerData[0].iDifficult					= PlayerPrefs.GetInt("Ad_iDiff");				
				str_ProFileData.strPlayerData[0].iUseSpeedLimit				= PlayerPrefs.GetInt("Ad_SpeedLimit");			 
				//--
				str_ProFileData.strPlayerData[0].iCurentLevel				= PlayerPrefs.GetInt("Ad_CurLevel");			
				str_ProFileData.strPlayerData[0].iScoress					= PlayerPrefs.GetInt("Ad_iScoress");			
				str_ProFileData.strPlayerData[0].iSpeedScoress				= PlayerPrefs.GetInt("Ad_iSpeedScoress");		
				//--
				str_ProFileData.strPlayerData[0].iCoins						= PlayerPrefs.GetInt("Ad_iCoins");				
				str_ProFileData.strPlayerData[0].iKeyRedemption				= PlayerPrefs.GetInt("Ad_iKeyRedemption");			
				//--
				str_ProFileData.strPlayerData[0].iUpdateHut					= PlayerPrefs.GetInt("Ad_UpdateHut");			
				//--
				str_ProFileData.strPlayerData[0].iCurentCharacters			= PlayerPrefs.GetInt("Ad_Reserv_03");				
				//--
				str_ProFileData.strPlayerData[0].iReserv_04					= PlayerPrefs.GetInt("Ad_Reserv_04");					
				str_ProFileData.strPlayerData[0].iReserv_05					= PlayerPrefs.GetInt("Ad_Reserv_05");				
				str_ProFileData.strPlayerData[0].iReserv_06					= PlayerPrefs.GetInt("Ad_Reserv_06");					
				str_ProFileData.strPlayerData[0].iReserv_07					= PlayerPrefs.GetInt("Ad_Reserv_07");				
				//--
				str_ProFileData.strPlayerData[0].MagnetTimeBoost			= PlayerPrefs.GetInt("Ad_Bo01");					
				str_ProFileData.strPlayerData[0].DoubleJumpTimeBoost		= PlayerPrefs.GetInt("Ad_Bo02");				
				str_ProFileData.strPlayerData[0].CoinXTimeBoost				= PlayerPrefs.GetInt("Ad_Bo03");				
				str_ProFileData.strPlayerData[0].ScoresXTimeBoost			= PlayerPrefs.GetInt("Ad_Bo04");					
				//--
				str_ProFileData.strPlayerData[0].BonusCorn					= PlayerPrefs.GetInt("Ad_Bo05");				
				str_ProFileData.strPlayerData[0].Bonus_Barley				= PlayerPrefs.GetInt("Ad_Bo06");				
				str_ProFileData.strPlayerData[0].Bonus_Yeast				= PlayerPrefs.GetInt("Ad_Bo07");				
				//--
				str_ProFileData.strPlayerData[0].iBonus08					= PlayerPrefs.GetInt("Ad_Bo08");				
				str_ProFileData.strPlayerData[0].iBonus09					= PlayerPrefs.GetInt("Ad_Bo09");				
				//--
				str_ProFileData.strPlayerData[0].iCharacters_01				= PlayerPrefs.GetInt("Ad_UnloLe_01");				
				str_ProFileData.strPlayerData[0].iCharacters_02				= PlayerPrefs.GetInt("Ad_UnloLe_02");				
				//--
				str_ProFileData.strPlayerData[0].iUnlockLevel_03			= PlayerPrefs.GetInt("Ad_UnloLe_03");			
				str_ProFileData.strPlayerData[0].iUnlockLevel_04			= PlayerPrefs.GetInt("Ad_UnloLe_04");			
				str_ProFileData.strPlayerData[0].iUnlockLevel_05			= PlayerPrefs.GetInt("Ad_UnloLe_05");			
				str_ProFileData.strPlayerData[0].iUnlockLevel_06			= PlayerPrefs.GetInt("Ad_UnloLe_06");			
				str_ProFileData.strPlayerData[0].iUnlockLevel_07			= PlayerPrefs.GetInt("Ad_UnloLe_07");			
				//--
				str_ProFileData.strPlayerData[0].iMooShineDeviceParts		= PlayerPrefs.GetInt("Ad_ItCoPa_01");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_02		= PlayerPrefs.GetInt("Ad_ItCoPa_02");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_03		= PlayerPrefs.GetInt("Ad_ItCoPa_03");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_04		= PlayerPrefs.GetInt("Ad_ItCoPa_04");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_05		= PlayerPrefs.GetInt("Ad_ItCoPa_05");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_06		= PlayerPrefs.GetInt("Ad_ItCoPa_06");			
				str_ProFileData.strPlayerData[0].iItemCollectParts_07		= PlayerPrefs.GetInt("Ad_ItCoPa_07");					
				
			}
			
		}
		else
		{
			// First run: the version key is set to 1, and SaveProFile writes the constructor
			// defaults. In mode 1 that ends in PlayerPrefs.Save, which also stores this key, so
			// the next start takes the branch above.
			PlayerPrefs.SetInt("AngrDaddy_Ver", 1);
			SaveProFile();
		}
		
		// Runs on both branches, so str_PlayerData equals the loaded slot or the first-run
		// defaults.
		LoadCurentPlayer();
		
	}
	
	/// <summary>
	/// Mirrors PleyrPref_LoadProFile key by key: the header and options first, then the fields of
	/// slot 0.
	/// </summary>
	public static void PleyrPref_SaveProFile()
	{
		PlayerPrefs.SetInt("Ad_iUse"		,str_ProFileData.iUseCurentProfile);
		PlayerPrefs.SetInt("Ad_iCurentPlayer",str_ProFileData.iCurentPlayer); 

		PlayerPrefs.SetInt("Ad_iVideoMode"  	, str_ProFileData.OPTONS_iVideoMode);
		PlayerPrefs.SetInt("Ad_iFullScren" 		, str_ProFileData.OPTONS_iFullScren);
		//--
		PlayerPrefs.SetInt("Ad_iScrWidth"		, str_ProFileData.OPTONS_iScrWidth); 
		PlayerPrefs.SetInt("Ad_iScrHeight" 		, str_ProFileData.OPTONS_iScrHeight);
		// PlayerPrefs has no double setter, hence the (float) casts here and in the lines below.
		PlayerPrefs.SetFloat("Ad_dAspectRatio"	, (float)str_ProFileData.OPTONS_dAspectRatio);
		//--
		PlayerPrefs.SetFloat("Ad_dSoundVol" 	, (float)str_ProFileData.OPTONS_dSoundVol);
		PlayerPrefs.SetFloat("Ad_dMusicVol"		, (float)str_ProFileData.OPTONS_dMusicVol);
		PlayerPrefs.SetFloat("Ad_dSFXVol" 		, (float)str_ProFileData.OPTONS_dSFXVol);
		//--
		PlayerPrefs.SetFloat("Ad_Rezerv_01"		, (float)str_ProFileData.OPTONS_Rezerv_01);
		PlayerPrefs.SetFloat("Ad_Rezerv_02"		, (float)str_ProFileData.OPTONS_Rezerv_02);
		PlayerPrefs.SetFloat("Ad_Rezerv_03"		, (float)str_ProFileData.OPTONS_Rezerv_03);
		PlayerPrefs.SetFloat("Ad_Rezerv_04"		, (float)str_ProFileData.OPTONS_Rezerv_04);
		//--
		{
			PlayerPrefs.SetString("Ad_sPlayerName"			 , str_ProFileData.strPlayerData[0].sPlayerName);		 
			PlayerPrefs.SetInt("Ad_iUseCurSl"				 , str_ProFileData.strPlayerData[0].iUseCurentSlot);			
			//--
			PlayerPrefs.SetInt("Ad_iDiff"					 , str_ProFileData.strPlayerData[0].iDifficult);				
			PlayerPrefs.SetInt("Ad_SpeedLimit"				 , str_ProFileData.strPlayerData[0].iUseSpeedLimit);			 
			//--
			PlayerPrefs.SetInt("Ad_CurLevel"				 , str_ProFileData.strPlayerData[0].iCurentLevel);			
			PlayerPrefs.SetInt("Ad_iScoress"				 , str_ProFileData.strPlayerData[0].iScoress);			
			PlayerPrefs.SetInt("Ad_iSpeedScoress"			 , str_ProFileData.strPlayerData[0].iSpeedScoress);			
			//--
			PlayerPrefs.SetInt("Ad_iCoins"					 , str_ProFileData.strPlayerData[0].iCoins);				
			PlayerPrefs.SetInt("Ad_iKeyRedemption"			 , str_ProFileData.strPlayerData[0].iKeyRedemption);			
			//--
			PlayerPrefs.SetInt("Ad_UpdateHut"				 , str_ProFileData.strPlayerData[0].iUpdateHut);			
			//--
			PlayerPrefs.SetInt("Ad_Reserv_03"				 , str_ProFileData.strPlayerData[0].iCurentCharacters);			
			//--
			PlayerPrefs.SetInt("Ad_Reserv_04"				 , str_ProFileData.strPlayerData[0].iReserv_04);			
			PlayerPrefs.SetInt("Ad_Reserv_05"				 , str_ProFileData.strPlayerData[0].iReserv_05);			
			PlayerPrefs.SetInt("Ad_Reserv_06"				 , str_ProFileData.strPlayerData[0].iReserv_06);			
			PlayerPrefs.SetInt("Ad_Reserv_07"				 , str_ProFileData.strPlayerData[0].iReserv_07);			
			//--
			PlayerPrefs.SetInt("Ad_Bo01"					 , str_ProFileData.strPlayerData[0].MagnetTimeBoost);			
			PlayerPrefs.SetInt("Ad_Bo02"					 , str_ProFileData.strPlayerData[0].DoubleJumpTimeBoost);			
			PlayerPrefs.SetInt("Ad_Bo03"					 , str_ProFileData.strPlayerData[0].CoinXTimeBoost);			
			PlayerPrefs.SetInt("Ad_Bo04"					 , str_ProFileData.strPlayerData[0].ScoresXTimeBoost);			
			//--
			PlayerPrefs.SetInt("Ad_Bo05"					 , str_ProFileData.strPlayerData[0].BonusCorn);			
			PlayerPrefs.SetInt("Ad_Bo06"					 , str_ProFileData.strPlayerData[0].Bonus_Barley);			
			PlayerPrefs.SetInt("Ad_Bo07"					 , str_ProFileData.strPlayerData[0].Bonus_Yeast);			
			//--
			PlayerPrefs.SetInt("Ad_Bo08"					 , str_ProFileData.strPlayerData[0].iBonus08);			
			PlayerPrefs.SetInt("Ad_Bo09"					 , str_ProFileData.strPlayerData[0].iBonus09);			
			//--
			PlayerPrefs.SetInt("Ad_UnloLe_01"				 , str_ProFileData.strPlayerData[0].iCharacters_01);			
			PlayerPrefs.SetInt("Ad_UnloLe_02"				 , str_ProFileData.strPlayerData[0].iCharacters_02);			
			//--
			PlayerPrefs.SetInt("Ad_UnloLe_03"				 , str_ProFileData.strPlayerData[0].iUnlockLevel_03);			
			PlayerPrefs.SetInt("Ad_UnloLe_04"				 , str_ProFileData.strPlayerData[0].iUnlockLevel_04);			
			PlayerPrefs.SetInt("Ad_UnloLe_05"				 , str_ProFileData.strPlayerData[0].iUnlockLevel_05);			
			PlayerPrefs.SetInt("Ad_UnloLe_06"				 , str_ProFileData.strPlayerData[0].iUnlockLevel_06);			
			PlayerPrefs.SetInt("Ad_UnloLe_07"				 , str_ProFileData.strPlayerData[0].iUnlockLevel_07);			
			//--
			PlayerPrefs.SetInt("Ad_ItCoPa_01"				 , str_ProFileData.strPlayerData[0].iMooShineDeviceParts);			
			PlayerPrefs.SetInt("Ad_ItCoPa_02"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_02);			
			PlayerPrefs.SetInt("Ad_ItCoPa_03"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_03);			
			PlayerPrefs.SetInt("Ad_ItCoPa_04"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_04);			
			PlayerPrefs.SetInt("Ad_ItCoPa_05"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_05);			
			PlayerPrefs.SetInt("Ad_ItCoPa_06"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_06);			
			PlayerPrefs.SetInt("Ad_ItCoPa_07"				 , str_ProFileData.strPlayerData[0].iItemCollectParts_07);			



		}
		
		// Writes the pending keys to disk now instead of leaving them until Unity saves them on
		// quit.
		PlayerPrefs.Save();
	}

	
////////////////////////////////////////////////////////////////////////////////
////////////////////////// File /////////////////////////////////////
	public static void Ios_LoadProFile()
	{
		// The read order below is the file format and must match Ios_SaveProFile write for write:
		// six Int32 values, then eight doubles, then for each slot one length-prefixed string and
		// 37 Int32 values. A file shorter than that makes a read throw EndOfStreamException.
		if(File.Exists(sCurentPat))
		{
			using BinaryReader r = new BinaryReader(File.Open(sCurentPat, FileMode.Open));
			//--
			str_ProFileData.iUseCurentProfile		= r.ReadInt32(); 
			str_ProFileData.iCurentPlayer			= r.ReadInt32();
			//--
			str_ProFileData.OPTONS_iVideoMode		= r.ReadInt32(); 
			str_ProFileData.OPTONS_iFullScren		= r.ReadInt32();	
			//--
			str_ProFileData.OPTONS_iScrWidth		= r.ReadInt32();	
			str_ProFileData.OPTONS_iScrHeight		= r.ReadInt32();
			str_ProFileData.OPTONS_dAspectRatio		= r.ReadDouble();
			//--
			str_ProFileData.OPTONS_dSoundVol		= r.ReadDouble();
			str_ProFileData.OPTONS_dMusicVol		= r.ReadDouble();
			str_ProFileData.OPTONS_dSFXVol			= r.ReadDouble();
			//--
			str_ProFileData.OPTONS_Rezerv_01		= r.ReadDouble();
			str_ProFileData.OPTONS_Rezerv_02		= r.ReadDouble();
			str_ProFileData.OPTONS_Rezerv_03		= r.ReadDouble();
			str_ProFileData.OPTONS_Rezerv_04		= r.ReadDouble();
			//--
			for(int i = 0; i < NUM_SAVE_BLOOKS; i++)
			{
				// ReadString expects the 7-bit encoded length prefix that BinaryWriter puts first.
				// With the default UTF-8 encoding, the name Player is one length byte of 6 plus
				// six bytes of text. A default file is therefore 6×4 + 8×8 = 88 header bytes plus
				// 7 + 37×4 = 155 slot bytes, 243 bytes in all.
				str_ProFileData.strPlayerData[i].sPlayerName			= r.ReadString();
				str_ProFileData.strPlayerData[i].iUseCurentSlot			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iDifficult				= r.ReadInt32(); 
				str_ProFileData.strPlayerData[i].iUseSpeedLimit			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iCurentLevel			= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iScoress				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iSpeedScoress			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iCoins					= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iKeyRedemption			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iUpdateHut				= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iCurentCharacters		= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iReserv_04				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iReserv_05				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iReserv_06				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iReserv_07				= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].MagnetTimeBoost		= r.ReadInt32();
				str_ProFileData.strPlayerData[i].DoubleJumpTimeBoost	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].CoinXTimeBoost			= r.ReadInt32();
				str_ProFileData.strPlayerData[i].ScoresXTimeBoost		= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].BonusCorn				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].Bonus_Barley			= r.ReadInt32();
				str_ProFileData.strPlayerData[i].Bonus_Yeast			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iBonus08				= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iBonus09				= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iCharacters_01			= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iCharacters_02			= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iUnlockLevel_03		= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iUnlockLevel_04		= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iUnlockLevel_05		= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iUnlockLevel_06		= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iUnlockLevel_07		= r.ReadInt32();
				//--
				str_ProFileData.strPlayerData[i].iMooShineDeviceParts	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_02	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_03	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_04	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_05	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_06	= r.ReadInt32();
				str_ProFileData.strPlayerData[i].iItemCollectParts_07	= r.ReadInt32();
				

			}
			// This is refreshed before the reader is closed. If a read above throws, the reader
			// is still closed and the slot keeps its defaults.
			LoadCurentPlayer();
			// The using declaration disposes r again at the end of the block; a second close of
			// the same reader has no further effect.
			r.Close();
		}
		else
		{
			// No file yet. The folder is created first because File.Open with FileMode.Create does
			// not create missing directories. Then the defaults are written and copied into
			// str_PlayerData.
			if( !Directory.Exists(sCurentDirectory))
			{
				Directory.CreateDirectory(sCurentDirectory);
			}
			
			SaveProFile();
			LoadCurentPlayer();
		}
	}
	
	/// <summary>
	/// Same two-way dispatch as LoadProFile. Only the array slots are written, never
	/// str_PlayerData, so edits in the working slot reach storage only after SaveCurentPlayer.
	/// </summary>
	public static void SaveProFile()
	{
		if(iCurenSaveSistem == 0){
			Ios_SaveProFile();
		}
		if(iCurenSaveSistem == 1){
			PleyrPref_SaveProFile();
		}
	}
	
	/// <summary>
	/// FileMode.Create truncates an existing file or makes a new one, so each save rewrites the
	/// whole profile. The folder must already exist, which the missing-file branch of
	/// Ios_LoadProFile ensures.
	/// </summary>
	public static void Ios_SaveProFile()
	{			
		BinaryWriter w = new BinaryWriter(File.Open(sCurentPat, FileMode.Create));
		//--	
		w.Write( str_ProFileData.iUseCurentProfile);
		w.Write( str_ProFileData.iCurentPlayer); 
		//--
		w.Write( str_ProFileData.OPTONS_iVideoMode);
		w.Write( str_ProFileData.OPTONS_iFullScren);
		//--
		w.Write( str_ProFileData.OPTONS_iScrWidth); 
		w.Write( str_ProFileData.OPTONS_iScrHeight);
		w.Write( str_ProFileData.OPTONS_dAspectRatio);
		//--
		w.Write( str_ProFileData.OPTONS_dSoundVol);
		w.Write( str_ProFileData.OPTONS_dMusicVol);
		w.Write( str_ProFileData.OPTONS_dSFXVol);
		//--
		w.Write( str_ProFileData.OPTONS_Rezerv_01);
		w.Write( str_ProFileData.OPTONS_Rezerv_02);
		w.Write( str_ProFileData.OPTONS_Rezerv_03);
		w.Write( str_ProFileData.OPTONS_Rezerv_04);
		//--

		
		for(int i = 0; i < NUM_SAVE_BLOOKS; i++)
		{
			// Write(string) emits the length prefix before the text, which ReadString relies on. A
			// null name throws ArgumentNullException here.
			w.Write(str_ProFileData.strPlayerData[i].sPlayerName);
			w.Write(str_ProFileData.strPlayerData[i].iUseCurentSlot);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iDifficult);
			w.Write(str_ProFileData.strPlayerData[i].iUseSpeedLimit);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iCurentLevel);
			w.Write(str_ProFileData.strPlayerData[i].iScoress);
			w.Write(str_ProFileData.strPlayerData[i].iSpeedScoress);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iCoins);
			w.Write(str_ProFileData.strPlayerData[i].iKeyRedemption);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iUpdateHut);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iCurentCharacters);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iReserv_04);
			w.Write(str_ProFileData.strPlayerData[i].iReserv_05);
			w.Write(str_ProFileData.strPlayerData[i].iReserv_06);
			w.Write(str_ProFileData.strPlayerData[i].iReserv_07);

			//--
			w.Write(str_ProFileData.strPlayerData[i].MagnetTimeBoost);
			w.Write(str_ProFileData.strPlayerData[i].DoubleJumpTimeBoost);
			w.Write(str_ProFileData.strPlayerData[i].CoinXTimeBoost);
			w.Write(str_ProFileData.strPlayerData[i].ScoresXTimeBoost);
			//--
			w.Write(str_ProFileData.strPlayerData[i].BonusCorn);
			w.Write(str_ProFileData.strPlayerData[i].Bonus_Barley);
			w.Write(str_ProFileData.strPlayerData[i].Bonus_Yeast);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iBonus08);
			w.Write(str_ProFileData.strPlayerData[i].iBonus09);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iCharacters_01);
			w.Write(str_ProFileData.strPlayerData[i].iCharacters_02);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iUnlockLevel_03);
			w.Write(str_ProFileData.strPlayerData[i].iUnlockLevel_04);
			w.Write(str_ProFileData.strPlayerData[i].iUnlockLevel_05);
			w.Write(str_ProFileData.strPlayerData[i].iUnlockLevel_06);
			w.Write(str_ProFileData.strPlayerData[i].iUnlockLevel_07);
			//--
			w.Write(str_ProFileData.strPlayerData[i].iMooShineDeviceParts);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_02);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_03);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_04);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_05);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_06);
			w.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_07);
			
		}
	
		// Close flushes the buffered bytes and releases the file; until this call, the file on
		// disk may hold only part of the profile.
		w.Close();
	}
	
	/// <summary>
	/// Assigns the working slot into strPlayerData at index iCurentPlayer. With one slot, only
	/// index 0 is in range.
	/// </summary>
	public static void SaveCurentPlayer()
	{
		str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer]	 = str_PlayerData;
	}
	
	/// <summary>
	/// Called by the constructor and at the end of every load path. After a load, str_PlayerData
	/// reflects the stored slot, and earlier unsaved edits to it are replaced.
	/// </summary>
	public static void LoadCurentPlayer()
	{
		str_PlayerData														= str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer];
	}
	
}
