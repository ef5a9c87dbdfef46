// Stand-in for the Google Mobile Ads plug-in's API: no ad is fetched; the banner prints when it shows or hides.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public bool visible;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		// A loaded banner shows.
		public void LoadAd(AdRequest request) { Show(); }

		public void Show() { visible = true; System.Console.WriteLine("banner shows"); }

		public void Hide() { visible = false; System.Console.WriteLine("banner hides"); }
	}
}
