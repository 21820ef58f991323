// A plain stand-in for the Heyzap ad service: no network and no ads; it counts the ads shown.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		static bool ready;
		public static int shown;

		public static void Fetch() { ready = true; }

		public static void Show()
		{
			if (ready)
			{
				ready = false;
				shown++;
			}
		}
	}
}
