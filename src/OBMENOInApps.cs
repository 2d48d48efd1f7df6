/// <summary>
/// A single shared instance that holds six purchasable item identifiers as strings.
/// </summary>
public class OBMENOInApps {

	public static OBMENOInApps Instance = new OBMENOInApps();

	public string[] allSkus = {"no_ads", "unlock_all_levels", "unlock_all_vehicles", "mega_pack", "booster_pack", "pro_pack"};
}
