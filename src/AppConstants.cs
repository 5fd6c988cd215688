/*
 * Holds the string constants other scripts use as PlayerPrefs keys and as store product
 * identifiers, so that every script reads and writes saved values under the same names.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	public const string KEY 					="YOUR_BILLING_PUBLIC_KEY";
	public const string IS_FIRST_TIME			= "isFirstTime";
	public const string RATING_DIALOG			="rating_dialog";
	public const string REMOVE_ADS				="cts_unlock_remove_ads";
	public const string TRACK_COUNTER_STRING	="trackcounter";
	public const string Moneyprefix ="Money";
	public const string Fuelvalue="Fuelvalue";
	public const string WheelValue="WheelValue";
	public const string  EnginValue="EnginValue";
	/// <summary>
	/// The request string is the remove-ads identifier itself, so a request and a purchase of that
	/// product share one name.
	/// </summary>
	public const string requestDataString = REMOVE_ADS;

	//SKU
	public const string BUY_200_COINS ="buy_200_coins";
	public const string BUY_300_COINS ="buy_300_coins";
	public const string BUY_500_COINS ="buy_500_coins";
	public const string BUY_1000_COINS ="buy_1000_coins";
	public const string BUY_THIRD_TYRE= "BUY_THIRD_TYRE";
	public const string BUY_FOTH_TYRE= "BUY_FOTH_TYRE";
	public const string THIRD_TYRE= "THIRD_TYR";
	public const string FOTH_TYRE= "FOTH_TYRE";
	public const string SECONDCAR= "SECONDCAR";
	public const string THIRDCAR= "THIRDCAR";



	/// <summary>
	/// Only the remove-ads product is listed; the coin, tyre and car identifiers above are not part
	/// of this array.
	/// </summary>
	public static string[] productList = {REMOVE_ADS};
}
