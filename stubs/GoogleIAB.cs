// Stand-in for the Google Play billing plug-in (not the service): it records each request and
// answers unpaid, so nothing is ever owned or granted.
public static class GoogleIAB
{
	public static void init(string publicKey) { StandIns.Record("GoogleIAB.init"); }

	public static void queryInventory(string[] skus) { StandIns.Record("GoogleIAB.queryInventory " + string.Join(",", skus) + ": nothing owned"); }

	public static void purchaseProduct(string sku) { StandIns.Record("GoogleIAB.purchaseProduct " + sku + ": unpaid"); }
}
