/*
 * Handles what happens when the player touches a pickup or obstacle. GetItem sorts the item by
 * en_ItemType into coin, obstacle, timed bonus, collectible or device part. Each handler updates
 * GameAttribute, ProFile.str_PlayerData or Controller, plays a sound, spawns effectHit at the
 * player and parks the object. UseAbsorb is the magnet path, which flies a coin to a target before
 * scoring it.
 */
using UnityEngine;
using System.Collections;

public class Items : MonoBehaviour {
	public int scoreAdd;					//score increase when hit the items
	public int decreaseLife;				//life decrease when hit obstacle
	public int itemID;
	public float duration;					//duration of item's effect
	public StrawRoll m_ItemMove;
	public float itemEffectValue;			//item effect value
	public enumItemType en_ItemType;		//item's type enumeration 
	[HideInInspector] public bool itemActive;	//check if item is active?
	public ItemRotate itemRotate;
	public GameObject effectHit;			//effect spawn when the character hit this item 
	[HideInInspector] public bool useAbsorb;//use on coins if character has magnet effect 


	
	void Start(){

	}
	void Update(){

	}

	//get item called to check item's type and call proper method to use it
	public void GetItem(){
		// While deleyDetect is set, every item is ignored, coins and bonuses included.
		if (!GameAttribute.gameAttribute.deleyDetect){		//if character haven't got invulnerable effect
			switch (en_ItemType) {
				case enumItemType.Coin:
				{
					HitCoin();
				}
				break;

				case enumItemType.Obstacle:
				{
					HitObstacle();
				}
				break;	

				case enumItemType.Obstacle_Roll:
				{
						// A roll obstacle hit while rolling is neither counted nor hidden.
						if(!Controller.instace.isRoll){
							HitObstacle();
						}
				}
				break;	
				
				default:
				{
					//if item's state is bonus
						if(en_ItemType > enumItemType.BonusStart && en_ItemType < enumItemType.BonusLast){
							HitBonus();
						}
					//if item's state in extra
						if(en_ItemType > enumItemType.BonusLast){
							HitExtraItems();
						}
				}
				break;		
			}
		}
	}

	//call this when hit a coin
	private void HitCoin(){
		if(!Controller.instace.isCoins2xMultiply){
			GameAttribute.gameAttribute.coin += scoreAdd;
		}
		else{
			// A scoreAdd of 1 with multiplyCoinsValue 3 adds 3 coins.
			GameAttribute.gameAttribute.coin += scoreAdd * GameAttribute.gameAttribute.multiplyCoinsValue;
		}

		GameAttribute.gameAttribute.iUpdateHut = 1;
		SoundManager.instance.PlaySound(enumSoundType.SOUND_COINS);
		itemRotate.Reset();
		initEffect(effectHit);
		// HideObj does nothing while useAbsorb is true, so UseAbsorb calls Reset first.
		HideObj();
	}





	
	//call this when hit an obstacle
	private void HitObstacle(){
		if(!GameAttribute.gameAttribute.ageless){
			// During a sprint the obstacle is removed with only a camera shake; otherwise a life
			// is lost and the obstacle stays. With ageless set, nothing happens at all.
			if(Controller.instace.timeSprint <= 0.0f){
				GameAttribute.gameAttribute.life -= decreaseLife;
				GameAttribute.gameAttribute.ActiveShakeCamera();
				SoundManager.instance.PlaySound(enumSoundType.SOUND_HIT_OBSTACLE);
			}
			else{
				HideObj();
				GameAttribute.gameAttribute.ActiveShakeCamera();
			}
			initEffect(effectHit);
		}
	}

	//call effect hit with bonus
	private void HitBonus(){
		// Durations are 5 times the profile boost plus 20, so a boost of 2 gives 30 seconds;
		// sprint ignores boosts and always gets 25.
		float time = 5.0f;

		switch (en_ItemType)
		{
			case enumItemType.Item2XJump:
			{
				time *=ProFile.str_PlayerData.DoubleJumpTimeBoost;
			    time+=20.0f;
				Controller.instace.JumpDouble(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
            
			}
			break;

			case enumItemType.ItemSprint:
			{
                time += 20.0f;
				Controller.instace.Sprint(20.0f,time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
            
			}
			break;

			case enumItemType.ItemMagnet:
			{
				time *=ProFile.str_PlayerData.MagnetTimeBoost;
				 time+=20.0f;
				Controller.instace.Magnet(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
			}
			break;

			case enumItemType.Item2XScores:
			{
				  time *=ProFile.str_PlayerData.ScoresXTimeBoost;
				 time+=20.0f;
				// The 2x and 3x pickups share one timer call, so the later pickup's value wins.
				GameAttribute.gameAttribute.multiplyScoresValue = 2;
				Controller.instace.ScoresMultiply(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
			}
			break;

			case enumItemType.Item3XScores:
			{
				time *=ProFile.str_PlayerData.ScoresXTimeBoost;
 				time+=20.0f;
				GameAttribute.gameAttribute.multiplyScoresValue = 3;
				Controller.instace.ScoresMultiply(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
			}
			break;

			case enumItemType.Item2XCoins:
			{
				time *=ProFile.str_PlayerData.CoinXTimeBoost;
				time+=20.0f;
				GameAttribute.gameAttribute.multiplyCoinsValue = 2;
				Controller.instace.CoinMultiply(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
			}
			break;

			case enumItemType.Item3XCoins:
			{
				time *=ProFile.str_PlayerData.CoinXTimeBoost;
				time+=20.0f;
				GameAttribute.gameAttribute.multiplyCoinsValue = 3;
				Controller.instace.CoinMultiply(time);
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
			}
			break;
		
			case enumItemType.ItemBottle:
			{
				// Collectibles only raise profile counters and start no timer.
				ProFile.str_PlayerData.iKeyRedemption++;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BOOTLE);
			}
			break;

			case enumItemType.Bonus_Corn:
			{
				ProFile.str_PlayerData.BonusCorn++;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_MOONSHINE_INGREDIENT);
			}
			break;

			case enumItemType.Bonus_Barley:
			{
				ProFile.str_PlayerData.Bonus_Barley++;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_MOONSHINE_INGREDIENT);
			}
			break;

			case enumItemType.Bonus_Yeast:
			{
				ProFile.str_PlayerData.Bonus_Yeast++;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_MOONSHINE_INGREDIENT);
			}
			break;

				default:
				break;        
        
		}
        
		itemRotate.Reset();
		HideObj();
		initEffect(effectHit);
	}

	//call effect hit with moon shine device partial
	private void HitExtraItems(){
		switch (en_ItemType)
		{
			case enumItemType.MoonShineDevice:
			{
				ProFile.str_PlayerData.iMooShineDeviceParts++;

				// Device parts are capped at 5.
				if(ProFile.str_PlayerData.iMooShineDeviceParts > 5){
					ProFile.str_PlayerData.iMooShineDeviceParts = 5;
				}

				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_MOONSHINE_DEVICE);
            
			}
			break;       
        
		}
        
		itemRotate.Reset();
		HideObj();
		initEffect(effectHit);
	}




	/// <summary>
	/// Each frame it lerps toward targetObj by speed times 1.5 times smoothDeltaTime. Within 0.6
	/// units it scores through HitCoin directly, without the deleyDetect check in GetItem. Reset
	/// clears useAbsorb first so the coin can then be hidden.
	/// </summary>
	public IEnumerator UseAbsorb(GameObject targetObj){
		bool isLoop = true;
		useAbsorb = true;
		while(isLoop){ 
			transform.position = Vector3.Lerp(transform.position, targetObj.transform.position, GameAttribute.gameAttribute.speed * 1.5f * Time.smoothDeltaTime);
			if(Vector3.Distance(transform.position, targetObj.transform.position) < 0.6f){
				isLoop = false;
				Reset();
				HitCoin();
			}
			yield return 0;
		}
		StopCoroutine("UseAbsorb");
		yield return 0;
	}
	
	//hide item to cached 
	public void HideObj(){
		if(!useAbsorb){
				gameObject.SetActive(false);
				transform.parent = null;
				// Unparented first, so this local position is a world position far behind the play
				// area.
				transform.localPosition = new Vector3(0.0f,0.0f,-200.0f);
		}
	}
	
	public void Reset(){
		itemActive = false;
		// Unlike HideObj, this leaves the object active.
		transform.position = new Vector3(0.0f, 0.0f, -200.0f);
		transform.parent = null;
		useAbsorb = false;
	}

	private void initEffect(GameObject prefab){ 
		GameObject tmpEffect = (GameObject) Instantiate(prefab, Controller.instace.transform.position, Quaternion.identity);
		// With no parent, localPosition is the world position, so the effect sits 1.2 units above
		// the player.
		tmpEffect.transform.localPosition = new Vector3(tmpEffect.transform.localPosition.x, tmpEffect.transform.localPosition.y + 1.2f, tmpEffect.transform.localPosition.z);
	}
}
