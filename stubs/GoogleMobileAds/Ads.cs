/*
 * Plain stand-in for the mobile ad plug-in. No ad network is reached: loading an ad succeeds at
 * once, and showing it uses it up until it is loaded again.
 */
using System;
using System.Collections.Generic;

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

	public class AdRequest
	{
		internal List<string> keywords = new List<string>();
		internal Dictionary<string, string> extras = new Dictionary<string, string>();
		internal Gender gender;
		internal DateTime birthday;
		internal bool childDirected;

		public class Builder
		{
			private AdRequest request = new AdRequest();

			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.childDirected = tag; return this; }
			public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
			public AdRequest Build() { return request; }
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

		public void Show()
		{
			if (loaded)
				Opened();
		}
	}
}
