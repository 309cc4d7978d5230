/*
 * Plain stand-in for the mobile ad plug-in. No ad network is reached: loading an ad succeeds at
 * once, and showing it uses it up until it is loaded again.
 */
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public enum Gender { Unknown }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	// With no network to send it to, a request holds nothing.
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	// What banners and interstitials share: their events and loading.
	public abstract class AdView
	{
		// With no network an ad never fails, is never closed and never leaves the program.
#pragma warning disable 67
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67
		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		protected void Opened()
		{
			loaded = false;
			if (AdOpened != null)
				AdOpened(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string adUnitId) { }

		public bool IsLoaded() { return loaded; }

		// A destroyed ad can no longer be shown.
		public void Destroy() { loaded = false; }

		public void Show()
		{
			if (loaded)
				Opened();
		}
	}
}
