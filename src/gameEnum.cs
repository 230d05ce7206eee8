/*
 * Holds a fixed set of string values as public static fields: coin, play and level counters, car
 * slots, paint, rim and tattoo slots, purchase packs and social actions. The class itself never
 * reads or writes them. They are static and not readonly, so all code shares one copy of each, and
 * any code can reassign it at runtime.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Appending an empty string leaves each literal unchanged, so the field holds exactly the
	/// quoted text.
	/// </summary>
	public static string TotalCoins = "Scorea"+"";
	public static string Noofplays = "Noofplaysaaoa"+"";
	public static string lvlCompletecount = "lvlcompletecount"+"";
	/// <summary>
	/// Field suffixes start at 0 but the values start at 1, so carN holds myCar followed by N+1;
	/// for example, car14 holds myCar15.
	/// </summary>
	public static string car0 = "myCar1"+"";
	public static string car1 = "myCar2"+"";
	public static string car2 = "myCar3"+"";
	public static string car3 = "myCar4"+"";
	public static string car4 = "myCar5"+"";
	public static string car5 = "myCar6"+"";
	public static string car6 = "myCar7"+"";
	public static string car7 = "myCar8"+"";
	public static string car8 = "myCar9"+"";
	public static string car9 = "myCar10"+"";
	public static string car10 = "myCar11"+"";
	public static string car11 = "myCar12"+"";
	public static string car12 = "myCar13"+"";
	public static string car13 = "myCar14"+"";
	public static string car14 = "myCar15"+"";
	/// <summary>
	/// Paint, Rim and Tatoo each run from 0 to 8, nine fields per group, and each value keeps its
	/// field's digit.
	/// </summary>
	public static string Paint0="paint0"+"";
	public static string Paint1="paint1"+"";
	public static string Paint2="paint2"+"";
	public static string Paint3="paint3"+"";
	public static string Paint4="paint4"+"";
	public static string Paint5="paint5"+"";
	public static string Paint6="paint6"+"";
	public static string Paint7="paint7"+"";
	public static string Paint8="paint8"+"";
	public static string Rim0="rim0"+"";
	public static string Rim1="rim1"+"";
	public static string Rim2="rim2"+"";
	public static string Rim3="rim3"+"";
	public static string Rim4="rim4"+"";
	public static string Rim5="rim5"+"";
	public static string Rim6="rim6"+"";
	public static string Rim7="rim7"+"";
	public static string Rim8="rim8"+"";
	public static string Tatoo0="tato0"+"";
	public static string Tatoo1="tato1"+"";
	public static string Tatoo2="tato2"+"";
	public static string Tatoo3="tato3"+"";
	public static string Tatoo4="tato4"+"";
	public static string Tatoo5="tato5"+"";
	public static string Tatoo6="tato6"+"";
	public static string Tatoo7="tato7"+"";
	public static string Tatoo8="tato8"+"";
	public static string NoAds="NoAds"+"";
	/// <summary>
	/// Pack field names are not in the same order as the digits in their values; for example,
	/// boosterPack holds h3i and proPack holds h2i.
	/// </summary>
	public static string miniPack = "h1i"+"";
	public static string boosterPack="h3i"+"";
	public static string proPack = "h2i"+"";
	public static string superPack = "4hi"+"";
	public static string megaPack="h5i"+"";
	public static string ultraPack="h6i"+"";
	public static string hugePack="h7i"+"";
	/// <summary>
	/// This field holds the text false rather than a bool, so code that tests it must compare
	/// strings.
	/// </summary>
	public static string gplusclicked = "false"+"";
	public static string likedFree="hila"+"";
	public static string SharedFree="hisa"+"";
	public static string DownloadedFree="hida"+"";
}
