using UnityEngine;

/// <summary>
/// Unlocked cars, paints, rims and vinyls (1 = bought), and the paint and rims chosen for each car.
/// rotValueX, when nonzero, is the menu cars' rotation step.
/// </summary>
public class carPaint : MonoBehaviour {
	public static float rotValueX;
	public static int[] IsVehiclesBuyed = new int[15];
	public static int[] IsColorBuyed = new int[9];
	public static int[] IsRimsBuyed = new int[9];
	public static int[] IsVinylsBuyed = new int[9];
	public static int carNumm;
	public static int[] CarColor = new int[15];
	public static int[] VehicleRims = new int[15];
}
