/// <summary>
/// The app's store id. The real one is unknown: this is a placeholder.
/// </summary>
public class AdNetworkID_Android {
	public static string PACKAGE_NAME = "com.example.placeholder";
}
