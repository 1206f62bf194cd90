// Stand-in for Google Mobile Ads (an ad service, not rebuilt): the banner prints each load, show
// and hide.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public enum AdSize { MediumRectangle }

	public enum AdPosition { Bottom }

	public class AdRequest {
		internal readonly string description;

		AdRequest(string description) {
			this.description = description;
		}

		public class Builder {
			readonly List<string> parts = new List<string>();

			public Builder AddKeyword(string keyword) {
				parts.Add("keyword " + keyword);
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tag) {
				parts.Add("child-directed " + tag);
				return this;
			}

			public Builder AddExtra(string key, string value) {
				parts.Add(key + "=" + value);
				return this;
			}

			public AdRequest Build() {
				return new AdRequest(string.Join(", ", parts));
			}
		}
	}

	public class BannerView {
		readonly string description;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			description = adUnitId + " " + size + " " + position;
		}

		public void LoadAd(AdRequest request) {
			Console.WriteLine("Ads: banner " + description + " loaded (" + request.description + ")");
		}

		public void Show() {
			Console.WriteLine("Ads: banner shown");
		}

		public void Hide() {
			Console.WriteLine("Ads: banner hidden");
		}
	}
}
