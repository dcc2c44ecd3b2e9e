/*
 * Stores the chosen level and truck in PlayerPrefs under the keys "Level" and "Truck", and
 * converts between ints and the LEVEL and SLIDER_MODE enums. LEVEL values map to ids offset by
 * two, from ONE to 3 up to TWENTY to 22. For those ids, getLevelMode reverses getCurrentLevel.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
	public PlayerData()
	{
	} 

	/// <summary>
	/// Returns 0 when the key has never been saved, because PlayerPrefs.GetInt defaults to 0.
	/// </summary>
	public static int  getLevel (){
		return PlayerPrefs.GetInt("Level");
	}
	
	public static int  getTruckID (){
		return PlayerPrefs.GetInt("Truck");
	}



	/// <summary>
	/// PlayerPrefs writes stay in memory until PlayerPrefs.Save is called or the application quits
	/// normally.
	/// </summary>
	public static void  SetLevel ( int level  ){
		 PlayerPrefs.SetInt("Level",level);
		
	}
	
	public static void  SetTruckID ( int truck_id  ){
		 PlayerPrefs.SetInt("Truck",truck_id);
		
	}
	
	/// <summary>
	/// Truck ids 1 to 4 map to ONE through FOUR. Any other id, including the 0 returned for an
	/// unsaved key, yields the enum's zero value.
	/// </summary>
	public static SLIDER_MODE  GetModeID ( int truckid  ){
		 
		switch (truckid)
		{
			case 1:
				return SLIDER_MODE.ONE;
			case 2:
				return SLIDER_MODE.TWO ;
			case 3:
				return SLIDER_MODE.THREE ;
			case 4:
				return SLIDER_MODE.FOUR ;
			default:
				return new SLIDER_MODE() ;
		}
	}
	
	
	/// <summary>
	/// Modes other than ONE to FOUR leave the stored truck id unchanged.
	/// </summary>
	public static void  SetModeID ( SLIDER_MODE mode  ){
		
		if(mode == SLIDER_MODE.ONE)
			SetTruckID(1);
		if(mode == SLIDER_MODE.TWO)
			SetTruckID(2);
		if(mode == SLIDER_MODE.THREE)
			SetTruckID(3);
		if(mode == SLIDER_MODE.FOUR)
			SetTruckID(4);
		
	}
	
	/// <summary>
	/// Returns the level that follows; TWENTY and any unlisted value fall through to the enum's
	/// zero value.
	/// </summary>
	public static LEVEL  getCurrentNextLevel ( LEVEL current_level  ){
	
		switch (current_level)
		{
			case LEVEL.ONE:
				return LEVEL.TWO ;
			case LEVEL.TWO:
				return LEVEL.THREE ;
			case LEVEL.THREE:
				return LEVEL.FOUR ;
			case LEVEL.FOUR:
				return LEVEL.FIVE ;
			case LEVEL.FIVE:
				return LEVEL.SIX ;
			case LEVEL.SIX:
				return LEVEL.SEVEN ;
			case LEVEL.SEVEN:
				return LEVEL.EIGHT ;
			case LEVEL.EIGHT:
				return LEVEL.NINE ;
			case LEVEL.NINE:
				return LEVEL.TEN ;
			case LEVEL.TEN:
				return LEVEL.ELEVEN ;
			case LEVEL.ELEVEN:
				return LEVEL.TWELVE ;
			case LEVEL.TWELVE:
				return LEVEL.THIRTEEN ;
		    case LEVEL.THIRTEEN:
		    	return LEVEL.FOURTEEN ;
			case LEVEL.FOURTEEN:
				return LEVEL.FIFTEEN ;
		    case LEVEL.FIFTEEN:
		    	return LEVEL.SIXTEEN ;
			case LEVEL.SIXTEEN:
				return LEVEL.SEVENTEEN ;
		    case LEVEL.SEVENTEEN:
		    	return LEVEL.EIGHTEEN ;
		    case LEVEL.EIGHTEEN:
		    	return LEVEL.NINETEEN ;
			case LEVEL.NINETEEN:
				return LEVEL.TWENTY ;
			default:
				return new LEVEL() ;
		}
	}
	
	
	/// <summary>
	/// Adds two to the level's position in the sequence: FIVE, the fifth level, gives 7, and
	/// anything unlisted gives 0.
	/// </summary>
	public static int  getCurrentLevel ( LEVEL	level_mode  ){
	
		switch (level_mode)
		{
			case LEVEL.ONE:
				return 3;
			case LEVEL.TWO:
				return 4 ;
			case LEVEL.THREE:
				return 5 ;
			case LEVEL.FOUR:
				return 6 ;
			case LEVEL.FIVE:
				return 7 ;
			case LEVEL.SIX:
				return 8 ;
			case LEVEL.SEVEN:
				return 9 ;
			case LEVEL.EIGHT:
				return 10 ;
			case LEVEL.NINE:
				return 11 ;
			case LEVEL.TEN:
				return 12 ;
			case LEVEL.ELEVEN:
				return 13 ;
			case LEVEL.TWELVE:
				return 14 ;
			case LEVEL.THIRTEEN:
				return 15 ;
		    case LEVEL.FOURTEEN:
		    	return 16 ;
			case LEVEL.FIFTEEN:
				return 17 ;
		    case LEVEL.SIXTEEN:
		    	return 18 ;
			case LEVEL.SEVENTEEN:
				return 19 ;
		    case LEVEL.EIGHTEEN:
		    	return 20 ;
		    case LEVEL.NINETEEN:
		    	return 21 ;
			case LEVEL.TWENTY:
				return 22 ;
			default:
				return 0 ;
		}
	}
	
	
	/// <summary>
	/// The inverse of getCurrentLevel, so 7 gives FIVE. Ids outside 3 to 22 give the enum's zero
	/// value.
	/// </summary>
	public static LEVEL  getLevelMode ( int level_id  ){
		 
		switch (level_id)
		{
			case 3:
				return LEVEL.ONE;
			case 4:
				return LEVEL.TWO ;
			case 5:
				return LEVEL.THREE ;
			case 6:
				return LEVEL.FOUR ;
			case 7:
				return LEVEL.FIVE ;
			case 8:
				return LEVEL.SIX ;
			case 9:
				return LEVEL.SEVEN ;
			case 10:
				return LEVEL.EIGHT ;
			case 11:
				return LEVEL.NINE ;
			case 12:
				return LEVEL.TEN ;
			case 13:
				return LEVEL.ELEVEN ;
			case 14:
				return LEVEL.TWELVE ;
			case 15:
				return LEVEL.THIRTEEN ;
		    case 16:
		    	return LEVEL.FOURTEEN ;
			case 17:
				return LEVEL.FIFTEEN ;
		    case 18:
		    	return LEVEL.SIXTEEN ;
			case 19:
				return LEVEL.SEVENTEEN ;
		    case 20:
		    	return LEVEL.EIGHTEEN ;
		    case 21:
		    	return LEVEL.NINETEEN ;
			case 22:
				return LEVEL.TWENTY ;
			default:
				return new LEVEL() ;
		}
	}
	
}
