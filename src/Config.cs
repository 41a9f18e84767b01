public class Config {

	//The lite version shows ads.
	public static bool LITE_VERSION = true;
}
